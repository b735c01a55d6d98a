/*
 * Reads and writes three gateway messages, HonorLevelUp, RectifyRoomNotify and BombNotify, in the
 * protocol buffers wire format through the SilentOrbit ProtocolParser helpers. Each class holds
 * plain property-backed fields and a set of static methods. The convenience overloads create a
 * fresh instance or wrap a byte array, then delegate to a Stream overload that does the parsing;
 * SerializeToBytes and SerializeLengthDelimited both build on Serialize. Parsing can stop at the
 * end of the stream, at a varint length prefix read from the stream, or at a caller-supplied
 * length. SerializeLengthDelimited writes what DeserializeLengthDelimited reads, and
 * SerializeToBytes writes what Deserialize(byte[]) reads.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{

    /// <summary>
    /// Message with six fields numbered 1 to 6 on the wire: four ints carried as varints, a string
    /// in field 4 and a bool in field 5. Every property starts at its type default, so HonorName is
    /// null until it is set or parsed.
    /// </summary>
    public class HonorLevelUp
    {
        private int _uid = default(int);
        public int Uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private int _honorOwid = default(int);
        public int HonorOwid
        {
            get { return this._honorOwid; }
            set { this._honorOwid = value; }
        }

        private int _honorLevel = default(int);
        public int HonorLevel
        {
            get { return this._honorLevel; }
            set { this._honorLevel = value; }
        }

        /// <summary>
        /// Null by default. Serialize leaves field 4 out entirely while this is null, but it writes
        /// an empty string as a zero-length field.
        /// </summary>
        private string _honorName = default(string);
        public string HonorName
        {
            get { return this._honorName; }
            set { this._honorName = value; }
        }

        /// <summary>
        /// Travels as a varint under key 40, which is field 5 with wire type 0.
        /// </summary>
        private bool _honorOwIsGray = default(bool);
        public bool HonorOwIsGray
        {
            get { return this._honorOwIsGray; }
            set { this._honorOwIsGray = value; }
        }

        private int _type = default(int);
        public int Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Parses until the stream reports end of data, so the stream must hold this one message
        /// and nothing after it. Any bytes that follow would be read as more fields of the same
        /// message.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp Deserialize(System.IO.Stream stream)
        {
            La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance = new HonorLevelUp();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count in front of the message, as SerializeLengthDelimited writes
        /// it. Reading stops after that many bytes, and the stream is left at whatever follows.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp DeserializeLengthDelimited(System.IO.Stream stream)
        {
            La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance = new HonorLevelUp();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// For a message whose byte length the caller already knows, for example from an enclosing
        /// frame. Reading stops after exactly that many bytes.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp DeserializeLength(System.IO.Stream stream, int length)
        {
            La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance = new HonorLevelUp();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Wraps the whole buffer in a MemoryStream, so the buffer must contain one complete
        /// message with no length prefix. The stream is disposed once parsing ends.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp Deserialize(byte[] buffer)
        {
            La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance = new HonorLevelUp();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Parses into an existing instance. Properties whose fields are absent from the buffer
        /// keep their current values rather than being reset.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads one key byte at a time. Each known case is a single-byte key equal to field number
        /// times 8 plus wire type: 8 is field 1 as a varint, and 34 is field 4 with wire type 2
        /// (length-delimited). If a field occurs twice, the later value overwrites the earlier one.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                // Running out of data between fields is the normal finish here. An empty stream
                // returns the instance unchanged.
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    default:
                        {
                            // Any other byte starts a key that ReadKey completes, which can take
                            // more bytes when the field number is above 15. A known field that
                            // arrives with an unexpected wire type also lands here and is skipped
                            // rather than parsed; for example, field 1 as key 10.
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Field number 0 is not valid in the format, so it points to corrupted
                            // or misaligned input, and parsing stops with an exception.
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            // SkipKey moves past the value according to its wire type. Fields this
                            // class does not decode are dropped without losing the position of the
                            // next key.
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        // The varint is read as 64 bits and cast to int, which keeps the low 32
                        // bits. Under the default unchecked conversion, a negative value that
                        // Serialize wrote as a ten-byte varint comes back unchanged: -1 is written
                        // as 0xFFFFFFFFFFFFFFFF and reads back as -1.
                        instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.HonorOwid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.HonorLevel = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 34:
                        // Reads the length-prefixed bytes that Serialize wrote with UTF8.GetBytes
                        // and turns them back into a string.
                        instance.HonorName = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                    case 40:
                        instance.HonorOwIsGray = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        break;
                    case 48:
                        instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        /// <summary>
        /// The limit is an absolute stream position, so the stream must support Position. For
        /// example, a prefix of 5 that ends at position 10 gives a limit of 15.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            // ReadUInt32 consumes the varint prefix itself, so Position already points at the
            // first field when the limit is computed on the next line.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit = stream.Position + limit;
            while (true)
            {
                // Landing exactly on the limit is the only clean exit. A field whose value ran
                // past the limit means the prefix and the contents disagree, and that case throws.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Unlike the unbounded overload, running out of data before the limit is an error
                // here, because the prefix promised more bytes.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.HonorOwid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.HonorLevel = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    // This is the only length-delimited field. Its own length prefix is read
                    // inside ReadString, so a name longer than the remaining budget pushes
                    // Position past the limit, and the check at the top of the loop throws on the
                    // next pass.
                    case 34:
                        instance.HonorName = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                    case 40:
                        instance.HonorOwIsGray = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        break;
                    case 48:
                        instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        /// <summary>
        /// Same bounded loop as DeserializeLengthDelimited, but the length comes from the caller
        /// instead of the stream. A length of 0 returns the instance untouched without reading a
        /// byte.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.HonorLevelUp DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            // A negative length puts the limit before the current position. The first check then
            // sees Position past the limit and throws "Read past max limit".
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.HonorOwid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.HonorLevel = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 34:
                        instance.HonorName = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                    case 40:
                        instance.HonorOwIsGray = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        break;
                    case 48:
                        instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        /// <summary>
        /// Writes the fields in ascending field order, each as a one-byte key followed by its
        /// value. Every int and the bool are written even when zero or false, so the output is
        /// never empty. For example, Uid 150 becomes 08 96 01: key 8, then 150 as the varint bytes
        /// 0x96 0x01.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            // Together with the Push at the end, this leaves ProtocolParser.Stack with the same
            // contents after a call that completes.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            // Casting an int to ulong sign-extends it. A negative value therefore takes ten varint
            // bytes, while small positive values take one or two.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.HonorOwid);
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.HonorLevel);
            // When HonorName is null the field is omitted, so a reader leaves its own HonorName as
            // it was. An empty string is still written, as key 34 with length 0.
            if (instance.HonorName != null)
            {
                stream.WriteByte(34);
                // The prefix WriteBytes adds counts UTF-8 bytes, not characters, so a non-ASCII
                // name takes more bytes on the wire than its string Length.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.HonorName));
            }
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.HonorOwIsGray);
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Produces the message body with no length prefix, in the form that Deserialize(byte[])
        /// reads.
        /// </summary>
        public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes to a temporary array first, because the prefix must hold the body's byte
        /// count before the body is written. For example, a 9-byte body goes out as the varint 9
        /// followed by those 9 bytes.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.HonorLevelUp instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// Two-field message with Owid as field 1 and Op as field 2, both int varints. A serialized
    /// instance is at least four bytes; for example, Owid 3 and Op 1 give 08 03 10 01.
    /// </summary>
    public class RectifyRoomNotify
    {
        private int _owid = default(int);
        public int Owid
        {
            get { return this._owid; }
            set { this._owid = value; }
        }

        private int _op = default(int);
        public int Op
        {
            get { return this._op; }
            set { this._op = value; }
        }

        /// <summary>
        /// Reads to the end of the stream, so the stream must contain only this message.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify Deserialize(System.IO.Stream stream)
        {
            La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance = new RectifyRoomNotify();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Requires the varint length prefix that SerializeLengthDelimited writes before the body.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify DeserializeLengthDelimited(System.IO.Stream stream)
        {
            La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance = new RectifyRoomNotify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Stops after exactly length bytes, which the caller supplies instead of a prefix.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify DeserializeLength(System.IO.Stream stream, int length)
        {
            La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance = new RectifyRoomNotify();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify Deserialize(byte[] buffer)
        {
            La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance = new RectifyRoomNotify();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance, so Owid or Op keeps its prior value when the buffer lacks that
        /// field.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Only keys 8 and 16 are decoded, and every other field goes through the default branch
        /// and is skipped. A HonorLevelUp body read as this type would therefore keep just Uid and
        /// HonorOwid, as Owid and Op.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        // If the varint holds a value beyond int range, the cast truncates it to
                        // the low 32 bits instead of throwing.
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Op = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            // The prefix is read as a 32-bit varint and widened to long before the current
            // position is added to it.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit = stream.Position + limit;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Data that ends before the limit the prefix announced is treated as a truncated
                // message.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Op = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            // The caller's length is added to the current position, so parsing must begin right at
            // the first field of this message.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Op = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        /// <summary>
        /// Always emits both fields, even when they are zero, so a default instance serializes to
        /// 08 00 10 00.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Op);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Returns the unprefixed body; pair it with Deserialize(byte[]) or DeserializeLength with
        /// the array's length.
        /// </summary>
        public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes the varint byte count, then the body. A body under 128 bytes gets a one-byte
        /// prefix.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.RectifyRoomNotify instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// Six int fields numbered 1 to 6, all varints. Unlike in HonorLevelUp, field 4 here is an int,
    /// so its key is 32 (wire type 0) rather than 34.
    /// </summary>
    public class BombNotify
    {
        private int _owid = default(int);
        public int Owid
        {
            get { return this._owid; }
            set { this._owid = value; }
        }

        private int _id = default(int);
        public int Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private int _bombId = default(int);
        public int BombId
        {
            get { return this._bombId; }
            set { this._bombId = value; }
        }

        private int _origin = default(int);
        public int Origin
        {
            get { return this._origin; }
            set { this._origin = value; }
        }

        private int _status = default(int);
        public int Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private int _explodeTime = default(int);
        public int ExplodeTime
        {
            get { return this._explodeTime; }
            set { this._explodeTime = value; }
        }

        /// <summary>
        /// Unbounded parse: the stream must end where this message ends.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.BombNotify Deserialize(System.IO.Stream stream)
        {
            La.Ralvovel.Live.Proto.Gateway.BombNotify instance = new BombNotify();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Prefixed parse, the counterpart of SerializeLengthDelimited below.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.BombNotify DeserializeLengthDelimited(System.IO.Stream stream)
        {
            La.Ralvovel.Live.Proto.Gateway.BombNotify instance = new BombNotify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.BombNotify DeserializeLength(System.IO.Stream stream, int length)
        {
            La.Ralvovel.Live.Proto.Gateway.BombNotify instance = new BombNotify();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.BombNotify Deserialize(byte[] buffer)
        {
            La.Ralvovel.Live.Proto.Gateway.BombNotify instance = new BombNotify();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.BombNotify Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// The keys are 8, 16, 24, 32, 40 and 48, so field n as a varint is key n times 8. Fields
        /// that arrive out of order are still accepted, because the switch matches each key
        /// wherever it appears.
        /// </summary>
        public static La.Ralvovel.Live.Proto.Gateway.BombNotify Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Id = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.BombId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    // Key 32 is field 4 as a varint. If field 4 arrived length-delimited as key
                    // 34, it would be skipped in the default branch and Origin would stay
                    // unchanged.
                    case 32:
                        instance.Origin = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 40:
                        instance.Status = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 48:
                        instance.ExplodeTime = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.BombNotify DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            // The varint prefix counts only the bytes of the message body, not the prefix itself.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit = stream.Position + limit;
            while (true)
            {
                // The stop condition is checked before each key, so a zero prefix returns at once
                // without reading further.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Id = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.BombId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 32:
                        instance.Origin = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 40:
                        instance.Status = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 48:
                        instance.ExplodeTime = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        public static La.Ralvovel.Live.Proto.Gateway.BombNotify DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            // Works like the prefixed version, except that no bytes are consumed to learn the
            // length.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        {
                            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Id = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.BombId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 32:
                        instance.Origin = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 40:
                        instance.Status = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 48:
                        instance.ExplodeTime = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                }
            }
            return instance;
        }

        /// <summary>
        /// The output is at least 12 bytes, one key plus at least one value byte for each of the
        /// six fields. Each negative value adds nine bytes to that, since it becomes a ten-byte
        /// varint.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
            stream.WriteByte(24);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.BombId);
            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Origin);
            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ExplodeTime);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// The MemoryStream grows as needed, and ToArray copies out exactly the bytes written.
        /// </summary>
        public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The length prefix goes out before the body, so a reader can bound its parse with
        /// DeserializeLengthDelimited and then continue with the next item on the same stream.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.BombNotify instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

}
