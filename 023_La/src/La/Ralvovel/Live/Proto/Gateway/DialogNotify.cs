/*
 * Converts four message types to and from the protocol buffer wire format, using the SilentOrbit
 * ProtocolParser helpers for varints, strings, keys and skipping unknown fields. DialogNotify
 * holds DialogButton and MapEntry as repeated length-delimited submessages. Its readers therefore
 * call their DeserializeLengthDelimited, and its writer serializes each one into a shared scratch
 * stream to measure it first. BagUp stands alone. Every class has the same entry points: reads
 * that run to end of input, reads bounded by a length prefix or a caller-given length, and writers
 * to a stream, to a byte array, or with a length prefix. SerializeLengthDelimited writes the
 * layout DeserializeLengthDelimited reads; Serialize writes the unprefixed layout that Deserialize
 * and DeserializeLength read.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// Message with a varint Type (field 1), required Title and Content strings (fields 2 and 3),
    /// and repeated Buttons (field 4) and ParamEntries (field 5). The two lists may be null on a
    /// new object; every instance-taking reader creates them before parsing.
    /// </summary>
    public class DialogNotify
    {
        public int Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Repeated field 4. Each element travels as its own key-and-length-prefixed entry, so
        /// order is kept and duplicates are allowed.
        /// </summary>
        public System.Collections.Generic.List<DialogButton> Buttons { get; set; }
        /// <summary>
        /// Repeated field 5 of key/value pairs. Duplicate keys stay as separate list entries and
        /// nothing is merged.
        /// </summary>
        public System.Collections.Generic.List<MapEntry> ParamEntries { get; set; }

        /// <summary>
        /// Parses a new instance up to the end of the stream. The remaining stream must hold
        /// exactly one message, because any bytes after it would be parsed as more fields of it.
        /// </summary>
        public static DialogNotify Deserialize(System.IO.Stream stream)
        {
            var instance = new DialogNotify(); Deserialize(stream, instance); return instance;
        }

        /// <summary>
        /// Consumes a varint length prefix, then exactly that many bytes, leaving the stream just
        /// past the message.
        /// </summary>
        public static DialogNotify DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new DialogNotify(); DeserializeLengthDelimited(stream, instance); return instance;
        }

        /// <summary>
        /// Parses exactly length bytes from the current position with no prefix. The stream must
        /// report Position.
        /// </summary>
        public static DialogNotify DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new DialogNotify(); DeserializeLength(stream, length, instance); return instance;
        }

        /// <summary>
        /// Treats the entire buffer as one message and parses it to its end.
        /// </summary>
        public static DialogNotify Deserialize(byte[] buffer)
        {
            var instance = new DialogNotify();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an existing instance. Scalar fields found in the buffer overwrite, and list fields
        /// found are appended to whatever the lists already hold.
        /// </summary>
        public static DialogNotify Deserialize(byte[] buffer, DialogNotify instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads one key per pass until ReadByte returns -1. End of input is only checked before a
        /// key, so running out between fields is a normal finish.
        /// </summary>
        public static DialogNotify Deserialize(System.IO.Stream stream, DialogNotify instance)
        {
            // The lists must exist before any field 4 or 5 entry is appended. Existing entries are
            // kept, so reusing an instance accumulates them.
            if (instance.Buttons == null)
                instance.Buttons = new System.Collections.Generic.List<DialogButton>();
            if (instance.ParamEntries == null)
                instance.ParamEntries = new System.Collections.Generic.List<MapEntry>();
            while (true)
            {
                // Each single-byte key is (field << 3) | wire type, covering field numbers 1 to
                // 15. The cases below match these bytes directly without decoding them.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 8 = (1 << 3) | 0, field 1 as a varint. The 64-bit value is narrowed to int,
                    // so a negative Type written by Serialize reads back as the same number in the
                    // default unchecked context.
                    case 8:
                        instance.Type = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    // 18 = (2 << 3) | 2, field 2 as a length-prefixed string. A later occurrence
                    // replaces an earlier one.
                    case 18:
                        instance.Title = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // 26 = (3 << 3) | 2, field 3 as a string.
                    case 26:
                        instance.Content = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // 34 = (4 << 3) | 2. Each occurrence is one button submessage with its own
                    // length prefix, added in stream order.
                    case 34:
                        instance.Buttons.Add(DialogButton.DeserializeLengthDelimited(stream));
                        continue;
                    // 42 = (5 << 3) | 2, one key/value entry per occurrence.
                    case 42:
                        instance.ParamEntries.Add(MapEntry.DeserializeLengthDelimited(stream));
                        continue;
                    // Any other key goes through full decoding and its value is skipped, so
                    // unrecognized fields do not stop the read. This includes a known field number
                    // with an unexpected wire type: byte 10, for example, is field 1 as
                    // length-delimited.
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                        switch (key.Field)
                        {
                            // No valid key has field 0, so it signals misaligned or corrupt input
                            // and aborts the read.
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        /// <summary>
        /// Reads a length prefix, then parses fields until the stream position reaches the end of
        /// that span. The stream must support Position.
        /// </summary>
        public static DialogNotify DeserializeLengthDelimited(System.IO.Stream stream, DialogNotify instance)
        {
            if (instance.Buttons == null)
                instance.Buttons = new System.Collections.Generic.List<DialogButton>();
            if (instance.ParamEntries == null)
                instance.ParamEntries = new System.Collections.Generic.List<MapEntry>();
            // The prefix counts only the bytes after it. Adding the position already past the
            // prefix gives an absolute end: a prefix of 5 read from position 0 leaves Position at
            // 1, so limit is 6.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Keys are read only inside the span. A value that runs past the limit is caught
                // on the next pass by the final branch, which throws.
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Unlike the unbounded reader, end of input here means the data is shorter
                    // than its declared length, so it is an error.
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.Type = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 18:
                            instance.Title = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 26:
                            instance.Content = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 34:
                            instance.Buttons.Add(DialogButton.DeserializeLengthDelimited(stream));
                            continue;
                        case 42:
                            instance.ParamEntries.Add(MapEntry.DeserializeLengthDelimited(stream));
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Same bounded loop as DeserializeLengthDelimited, but the span comes from the caller
        /// instead of a prefix. A length of 0 reads nothing and only ensures the lists exist.
        /// </summary>
        public static DialogNotify DeserializeLength(System.IO.Stream stream, int length, DialogNotify instance)
        {
            if (instance.Buttons == null)
                instance.Buttons = new System.Collections.Generic.List<DialogButton>();
            if (instance.ParamEntries == null)
                instance.ParamEntries = new System.Collections.Generic.List<MapEntry>();
            // Absolute end of the span: Position 10 and length 4 give limit 14.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.Type = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 18:
                            instance.Title = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 26:
                            instance.Content = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 34:
                            instance.Buttons.Add(DialogButton.DeserializeLengthDelimited(stream));
                            continue;
                        case 42:
                            instance.ParamEntries.Add(MapEntry.DeserializeLengthDelimited(stream));
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Writes fields in number order with no outer length prefix. Type is always written, even
        /// when 0. A null Title or Content throws partway through, after earlier fields are already
        /// on the stream.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, DialogNotify instance)
        {
            // Borrows a reusable MemoryStream from the parser's shared stack to hold each
            // submessage while its size is measured. The Push at the end returns it.
            var msField_Submsg = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Type);
            }
            {
                // Required field: a null Title throws instead of being omitted.
                if (instance.Title == null)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Title is required by the proto specification.");
                stream.WriteByte(18);
                // The string goes out as UTF-8 after a varint prefix that counts bytes, not
                // characters.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Title));
            }
            {
                if (instance.Content == null)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Content is required by the proto specification.");
                stream.WriteByte(26);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Content));
            }
            // A null list writes nothing and reads back as an empty list.
            if (instance.Buttons != null)
            {
                foreach (var instance_Buttons_item in instance.Buttons)
                {
                    // The length prefix must come before the submessage bytes but is unknown until
                    // they exist, so each button is first serialized into the scratch stream.
                    stream.WriteByte(34);
                    // Clears the previous element's bytes so the measured length covers only this
                    // one.
                    msField_Submsg.SetLength(0);
                    DialogButton.Serialize(msField_Submsg, instance_Buttons_item);
                    // For example, a button that serializes to 12 bytes is written as key 34, the
                    // varint 12, then those 12 bytes.
                    uint msField_Submsg_Length = (uint) msField_Submsg.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msField_Submsg_Length);
                    // WriteTo copies the whole scratch buffer up to its length, regardless of its
                    // current position.
                    msField_Submsg.WriteTo(stream);
                }
            }
            if (instance.ParamEntries != null)
            {
                foreach (var instance_ParamEntries_item in instance.ParamEntries)
                {
                    stream.WriteByte(42);
                    msField_Submsg.SetLength(0);
                    // Same measure-then-copy step as for buttons. A null Key or Value in any entry
                    // throws from MapEntry.Serialize.
                    MapEntry.Serialize(msField_Submsg, instance_ParamEntries_item);
                    uint msField_Submsg_Length = (uint) msField_Submsg.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msField_Submsg_Length);
                    msField_Submsg.WriteTo(stream);
                }
            }
            // Returns the scratch stream to the shared stack for the next writer that needs it.
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Submsg);
        }

        /// <summary>
        /// Serializes into a fresh MemoryStream and returns a copy of its bytes, without a length
        /// prefix.
        /// </summary>
        public static byte[] SerializeToBytes(DialogNotify instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the whole message as a byte array first so its length is known, then writes that
        /// length as a varint followed by the bytes.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, DialogNotify instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// Submessage of DialogNotify field 4: required Button text (field 1), optional Url (field 2)
    /// and a varint Action (field 3).
    /// </summary>
    public class DialogButton
    {
        public string Button { get; set; }
        public string Url { get; set; }
        public int Action { get; set; }

        /// <summary>
        /// Parses to end of stream. The DialogNotify readers here use DeserializeLengthDelimited
        /// instead, since each button there is bounded by its prefix.
        /// </summary>
        public static DialogButton Deserialize(System.IO.Stream stream)
        {
            var instance = new DialogButton(); Deserialize(stream, instance); return instance;
        }

        /// <summary>
        /// The DialogNotify readers call this for every key 34, after that key byte is consumed. It
        /// takes the button's length prefix and then exactly that many bytes.
        /// </summary>
        public static DialogButton DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new DialogButton(); DeserializeLengthDelimited(stream, instance); return instance;
        }

        public static DialogButton DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new DialogButton(); DeserializeLength(stream, length, instance); return instance;
        }

        public static DialogButton Deserialize(byte[] buffer)
        {
            var instance = new DialogButton();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static DialogButton Deserialize(byte[] buffer, DialogButton instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// No lists to prepare. Fields absent from the input keep their current values, so a reused
        /// instance can keep an earlier Url.
        /// </summary>
        public static DialogButton Deserialize(System.IO.Stream stream, DialogButton instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 10 = (1 << 3) | 2, the Button string.
                    case 10:
                        instance.Button = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // 18 = (2 << 3) | 2, the Url string.
                    case 18:
                        instance.Url = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // 24 = (3 << 3) | 0, Action as a varint narrowed to int.
                    case 24:
                        instance.Action = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    // Unrecognized or mistyped keys are skipped by wire type, so newer senders
                    // with extra fields still parse.
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        /// <summary>
        /// Must stop exactly at the limit. Stopping short or running over would make DialogNotify
        /// resume mid-button and misread the remaining bytes as its own keys.
        /// </summary>
        public static DialogButton DeserializeLengthDelimited(System.IO.Stream stream, DialogButton instance)
        {
            // This prefix is the scratch-stream length written by DialogNotify.Serialize.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // End of input before the limit means the button was truncated.
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            instance.Button = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.Url = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 24:
                            instance.Action = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Bounded by a caller-given byte count instead of a prefix; limit = current Position +
        /// length.
        /// </summary>
        public static DialogButton DeserializeLength(System.IO.Stream stream, int length, DialogButton instance)
        {
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            instance.Button = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.Url = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 24:
                            instance.Action = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Button must be non-null. Url is written only when non-null and otherwise reads back as
        /// absent. Action is always written, even when 0.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, DialogButton instance)
        {
            // The Pop here and the Push at the end leave the shared stack's count unchanged across
            // the call.
            var msField_Submsg = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            {
                if (instance.Button == null)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Button is required by the proto specification.");
                stream.WriteByte(10);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Button));
            }
            // Optional field: omitted entirely when null.
            if (instance.Url != null)
            {
                stream.WriteByte(18);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Url));
            }
            {
                stream.WriteByte(24);
                // A negative Action is cast to its sign-extended 64-bit form, so -1 takes ten
                // varint bytes.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Action);
            }
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Submsg);
        }

        public static byte[] SerializeToBytes(DialogButton instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Produces exactly the prefixed layout that DeserializeLengthDelimited consumes.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, DialogButton instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// One string key/value pair, used as DialogNotify field 5. Both fields are required when
    /// writing, but either may stay null after reading if the input lacks it.
    /// </summary>
    public class MapEntry
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public static MapEntry Deserialize(System.IO.Stream stream)
        {
            var instance = new MapEntry(); Deserialize(stream, instance); return instance;
        }

        public static MapEntry DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new MapEntry(); DeserializeLengthDelimited(stream, instance); return instance;
        }

        public static MapEntry DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new MapEntry(); DeserializeLength(stream, length, instance); return instance;
        }

        /// <summary>
        /// Whole buffer is one entry, with no length prefix.
        /// </summary>
        public static MapEntry Deserialize(byte[] buffer)
        {
            var instance = new MapEntry();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static MapEntry Deserialize(byte[] buffer, MapEntry instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// 10 and 18 are fields 1 and 2, both length-prefixed strings. A later occurrence of either
        /// replaces the earlier one.
        /// </summary>
        public static MapEntry Deserialize(System.IO.Stream stream, MapEntry instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 10:
                        instance.Key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // Other keys are decoded and skipped; field 0 aborts.
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        /// <summary>
        /// Called for each field 5 entry of DialogNotify. Parsing stops exactly at the end of the
        /// entry's prefixed span and throws if a value overruns it.
        /// </summary>
        public static MapEntry DeserializeLengthDelimited(System.IO.Stream stream, MapEntry instance)
        {
            // Prefix length plus the position after the prefix gives the absolute end.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Input ending inside the declared span is an error here, not a normal finish.
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            instance.Key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Same bounded loop, with the span length passed in rather than read from the stream.
        /// </summary>
        public static MapEntry DeserializeLength(System.IO.Stream stream, int length, MapEntry instance)
        {
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            instance.Key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.Value = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Both strings are required. A null Key throws before anything is written, while a null
        /// Value throws after Key's bytes are already on the stream.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, MapEntry instance)
        {
            var msField_Submsg = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            {
                if (instance.Key == null)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Key is required by the proto specification.");
                stream.WriteByte(10);
                // UTF-8 bytes after a varint byte count.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Key));
            }
            {
                if (instance.Value == null)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Value is required by the proto specification.");
                stream.WriteByte(18);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Value));
            }
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Submsg);
        }

        /// <summary>
        /// Returns the unprefixed bytes of one entry.
        /// </summary>
        public static byte[] SerializeToBytes(MapEntry instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes the length-prefixed form that DialogNotify's readers expect after key 42.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, MapEntry instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// Standalone message with int varint fields Owid, Pid, Count and Platform as fields 1, 2, 3
    /// and 5, plus an optional string Ext as field 4. It has no nested messages.
    /// </summary>
    public class BagUp
    {
        public int Owid { get; set; }
        public int Pid { get; set; }
        public int Count { get; set; }
        public string Ext { get; set; }
        public int Platform { get; set; }

        public static BagUp Deserialize(System.IO.Stream stream)
        {
            var instance = new BagUp(); Deserialize(stream, instance); return instance;
        }

        public static BagUp DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new BagUp(); DeserializeLengthDelimited(stream, instance); return instance;
        }

        public static BagUp DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new BagUp(); DeserializeLength(stream, length, instance); return instance;
        }

        /// <summary>
        /// Whole buffer is one BagUp, parsed to its end.
        /// </summary>
        public static BagUp Deserialize(byte[] buffer)
        {
            var instance = new BagUp();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static BagUp Deserialize(byte[] buffer, BagUp instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Keys 8, 16, 24 and 40 are fields 1, 2, 3 and 5 as varints; 34 is field 4 as a string.
        /// Parsing ends at end of input.
        /// </summary>
        public static BagUp Deserialize(System.IO.Stream stream, BagUp instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                        // Narrowed from the 64-bit varint, as with every int field in this file.
                        instance.Owid = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Pid = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Count = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    // 34 = (4 << 3) | 2; Ext is the only length-delimited field here.
                    case 34:
                        instance.Ext = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 40:
                        instance.Platform = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        /// <summary>
        /// Prefix-bounded read. It throws if input ends inside the span or a value runs past it.
        /// </summary>
        public static BagUp DeserializeLengthDelimited(System.IO.Stream stream, BagUp instance)
        {
            // Absolute limit: the prefix value plus the position after the prefix.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.Owid = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 16:
                            instance.Pid = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 24:
                            instance.Count = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 34:
                            instance.Ext = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 40:
                            instance.Platform = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Bounded by a caller-given byte count; a length of 0 returns the instance unchanged.
        /// </summary>
        public static BagUp DeserializeLength(System.IO.Stream stream, int length, BagUp instance)
        {
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new System.IO.EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.Owid = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 16:
                            instance.Pid = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 24:
                            instance.Count = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 34:
                            instance.Ext = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 40:
                            instance.Platform = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Writes all four int fields even when zero, and Ext only when non-null. No member is
        /// required, so no null member makes this writer throw.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, BagUp instance)
        {
            // The Pop here and the Push at the end keep the shared stack's count unchanged across
            // the call.
            var msField_Submsg = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            {
                stream.WriteByte(8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Owid);
            }
            {
                stream.WriteByte(16);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Pid);
            }
            {
                stream.WriteByte(24);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Count);
            }
            // A null Ext is omitted, and a reader then leaves Ext as it was, null on a new
            // instance.
            if (instance.Ext != null)
            {
                stream.WriteByte(34);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Ext));
            }
            {
                // Platform is written after Ext so fields stay in number order; readers accept any
                // order anyway.
                stream.WriteByte(40);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Platform);
            }
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Submsg);
        }

        /// <summary>
        /// Unprefixed bytes of one BagUp in a new array.
        /// </summary>
        public static byte[] SerializeToBytes(BagUp instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Measures the message by serializing it to an array first, then writes the varint length
        /// and the bytes, the layout DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, BagUp instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
