/*
 * Protocol Buffers wire-format readers and writers for three message types: a Message pairing a
 * method name with raw payload bytes, a Response that carries a list of such Messages plus paging
 * and timing fields, and a RoomMessage that wraps a Common block and a text Content. Each type has
 * three reading modes: read to end of stream, read a varint length prefix and stop there, or stop
 * after a length the caller gives. A Response reads each nested Message with the length-delimited
 * reader, and a RoomMessage reads Common the same way. That prefix is what keeps a nested read
 * from running into the outer message's later fields. Writing goes the other way: a nested value
 * is serialized into a pooled MemoryStream from ProtocolParser.Stack so its size is known before
 * its prefix is written.
 */
namespace Platforms.Douyin.Proto
{

    /// <summary>
    /// Field 1 (Method) and field 2 (Payload) are both length-delimited, so their key bytes are
    /// (1&lt;&lt;3)|2 = 10 and (2&lt;&lt;3)|2 = 18, the constants matched below.
    /// </summary>
    public class Message
    {
        public string Method { get; set; }
        
        public byte[] Payload { get; set; }
        
        /// <summary>
        /// Treats the whole remaining stream as one message, so the stream must hold nothing after
        /// it; use DeserializeLengthDelimited when messages are packed back to back.
        /// </summary>
        public static Message Deserialize(global::System.IO.Stream stream)
        {
            Message instance = new Message();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count in front of the message body and leaves the stream just past
        /// that body.
        /// </summary>
        public static Message DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            Message instance = new Message();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// For when the caller already knows the body size, for example from an outer prefix it has
        /// consumed itself.
        /// </summary>
        public static Message DeserializeLength(global::System.IO.Stream stream, int length)
        {
            Message instance = new Message();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        /// <summary>
        /// Wraps the buffer in a MemoryStream, so the entire array is parsed as one message with no
        /// length prefix.
        /// </summary>
        public static Message Deserialize(byte[] buffer)
        {
            Message instance = new Message();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Merges into an existing instance: fields present in the buffer overwrite, fields absent
        /// keep their earlier values.
        /// </summary>
        public static Message Deserialize(byte[] buffer, Message instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Reads one key after another until ReadByte reports end of stream. A field that appears
        /// twice keeps its last value, and an end-of-stream inside a field is left to the
        /// ProtocolParser read calls.
        /// </summary>
        public static Message Deserialize(global::System.IO.Stream stream, Message instance)
        {
            while (true)
            {
                // End of stream is only a clean stop here, between fields; the length-bounded
                // readers below treat it as an error instead.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    default:
                        // Key bytes that match no known field, including keys longer than one
                        // byte, are passed on together with the byte already consumed, so ReadKey
                        // can finish decoding the key from the stream.
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                // Unknown nonzero field numbers are skipped so newer senders can
                                // add fields; field number 0 is never valid in the wire format and
                                // signals misaligned input.
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    // Key 10 is field 1, wire type 2; the string is read as a length-prefixed
                    // value.
                    case 10:
                        instance.Method = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                    // Key 18 is field 2, wire type 2; the bytes are taken as they are, with no
                    // decoding.
                    case 18:
                        instance.Payload = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBytes(stream);
                        break;
                }
            }

            return instance;
        }
        
        /// <summary>
        /// Needs a stream whose Position can be read, because the end of the message is found by
        /// comparing Position with a computed limit.
        /// </summary>
        public static Message DeserializeLengthDelimited(global::System.IO.Stream stream, Message instance)
        {
            // The prefix is read as a varint. If it is 5 and leaves Position at 1, limit becomes
            // 6, and the loop stops only when Position equals exactly 6.
            long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing past the limit means a field ran over the declared body and throws;
                // landing on it exactly ends the message.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                // Running out of input before the limit means the prefix promised more bytes than
                // the stream holds, so this throws rather than returning a partial message.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    // continue goes straight back to the limit check; the break in the default
                    // branch reaches the same check after leaving the switch.
                    case 10:
                        instance.Method = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.Payload = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBytes(stream);
                        continue;
                }
            }
            return instance;
        }
        
        /// <summary>
        /// A length of 0 sets limit to the current Position, so the instance is returned unchanged
        /// without reading a byte.
        /// </summary>
        public static Message DeserializeLength(global::System.IO.Stream stream, int length, Message instance)
        {
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        instance.Method = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.Payload = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBytes(stream);
                        continue;
                }
            }
            return instance;
        }
        
        /// <summary>
        /// Every field is written on every call, in field-number order: key byte, then a
        /// length-prefixed value.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, Message instance)
        {
            global::System.IO.MemoryStream intStream = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            
            // A null Method throws before anything is written; a null Payload throws after the
            // Method bytes have already gone to the stream.
            if (instance.Method == null)
                throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Method is required by the proto specification.");
            // 0x0a is key 10 (field 1, length-delimited); the string is UTF-8 encoded and written
            // with its byte-count prefix.
            stream.WriteByte(0x0a);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Method));
            
            // An empty Payload array passes this check and is written as key 0x12 followed by a
            // zero length.
            if (instance.Payload == null)
                throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Payload is required by the proto specification.");
            stream.WriteByte(0x12);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, instance.Payload);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(intStream);
        }
        
        /// <summary>
        /// Serializes into a fresh MemoryStream and returns its bytes, so the result has no outer
        /// length prefix.
        /// </summary>
        public static byte[] SerializeToBytes(Message instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// The body is built in full first because its varint length prefix must come before it. A
        /// 3-byte body is written as the prefix 0x03 followed by those 3 bytes.
        /// </summary>
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, Message instance)
        {
            var buffer = SerializeToBytes(instance);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// Key bytes follow (field&lt;&lt;3)|wiretype: Messages 10, Cursor 18 and InternalExt 42 are
    /// length-delimited, while FetchInterval 24 and Now 32 are varints (wire type 0).
    /// </summary>
    public class Response
    {
        public global::System.Collections.Generic.List<Message> Messages { get; set; }
        
        public string Cursor { get; set; }
        
        /// <summary>
        /// Carried on the wire as an unsigned varint; the casts to and from ulong keep the bit
        /// pattern, so negative values read back as the same long.
        /// </summary>
        public long FetchInterval { get; set; }
        
        public long Now { get; set; }
        
        public string InternalExt { get; set; }
        
        public static Response Deserialize(global::System.IO.Stream stream)
        {
            Response instance = new Response();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static Response DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            Response instance = new Response();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static Response DeserializeLength(global::System.IO.Stream stream, int length)
        {
            Response instance = new Response();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static Response Deserialize(byte[] buffer)
        {
            Response instance = new Response();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        public static Response Deserialize(byte[] buffer, Response instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Repeated field 1 appends one Message per occurrence, so merging into an instance that
        /// already has Messages adds to the list rather than replacing it.
        /// </summary>
        public static Response Deserialize(global::System.IO.Stream stream, Response instance)
        {
            // Ensures a result with no field-1 entries still has an empty list, not null, for
            // callers that enumerate Messages.
            if (instance.Messages == null)
                instance.Messages = new global::System.Collections.Generic.List<Message>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        // Each entry carries its own length prefix, so the nested reader stops at
                        // the end of that entry and cannot consume the Cursor or later fields.
                        instance.Messages.Add(Message.DeserializeLengthDelimited(stream));
                        break;
                    case 18:
                        instance.Cursor = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                    case 24:
                        // The varint is read as 64-bit unsigned and cast, so values at or above
                        // 2^63 come out negative.
                        instance.FetchInterval = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 32:
                        instance.Now = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        break;
                    case 42:
                        instance.InternalExt = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                }
            }

            return instance;
        }
        
        /// <summary>
        /// Same field handling as the end-of-stream reader, bounded by a varint length prefix read
        /// after the list is ensured.
        /// </summary>
        public static Response DeserializeLengthDelimited(global::System.IO.Stream stream, Response instance)
        {
            if (instance.Messages == null)
                instance.Messages = new global::System.Collections.Generic.List<Message>();
            // Limit is the prefix value plus the Position just after the prefix; reading past it
            // throws and stopping short of it at end of stream throws EndOfStreamException.
            long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        instance.Messages.Add(Message.DeserializeLengthDelimited(stream));
                        continue;
                    case 18:
                        instance.Cursor = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 24:
                        instance.FetchInterval = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.Now = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 42:
                        instance.InternalExt = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                }
            }
            return instance;
        }
        
        /// <summary>
        /// The caller supplies the body length in place of a prefix; a length of 0 returns at once
        /// with only an empty Messages list ensured.
        /// </summary>
        public static Response DeserializeLength(global::System.IO.Stream stream, int length, Response instance)
        {
            if (instance.Messages == null)
                instance.Messages = new global::System.Collections.Generic.List<Message>();
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        instance.Messages.Add(Message.DeserializeLengthDelimited(stream));
                        continue;
                    case 18:
                        instance.Cursor = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 24:
                        instance.FetchInterval = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.Now = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 42:
                        instance.InternalExt = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                }
            }
            return instance;
        }
		
        /// <summary>
        /// Writes fields in order 1 to 5. Each Message goes through the popped scratch stream,
        /// which is pushed back to ProtocolParser.Stack at the end.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, Response instance)
        {
            global::System.IO.MemoryStream intStream = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            
            // A null list and an empty list both write nothing for field 1, and either one reads
            // back as an empty list.
            if (instance.Messages != null)
            {
                foreach (var item in instance.Messages)
                {
                    stream.WriteByte(0x0a);
                    // The scratch stream is reused for every item, so it must be cleared first or
                    // earlier items' bytes would be counted and copied again.
                    intStream.SetLength(0);
                    Message.Serialize(intStream, item);
                    // The size is known only after the nested Message is written, which is why the
                    // body goes to the scratch stream first and is copied out after its prefix.
                    uint intSize = (uint)intStream.Length;
                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, intSize);
                    intStream.WriteTo(stream);
                }
            }
            
            // Throws after any Messages have already been written to the stream, so the output
            // then ends partway through.
            if (instance.Cursor == null)
                throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Cursor is required by the proto specification.");
            stream.WriteByte(0x12);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Cursor));
            
            // FetchInterval and Now have no null state and are always written, even when they are
            // zero.
            stream.WriteByte(0x18);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.FetchInterval);
            
            stream.WriteByte(0x20);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Now);
            
            // A null InternalExt throws after Cursor, FetchInterval and Now have been written.
            if (instance.InternalExt == null)
                throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("InternalExt is required by the proto specification.");
            stream.WriteByte(0x2a);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.InternalExt));
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(intStream);
        }
        
        /// <summary>
        /// Builds the Response with no outer prefix; the Messages inside still carry their own
        /// length prefixes.
        /// </summary>
        public static byte[] SerializeToBytes(Response instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Builds the whole Response in memory first so its byte count can be written as the varint
        /// prefix before the body.
        /// </summary>
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, Response instance)
        {
            var buffer = SerializeToBytes(instance);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// Both fields are length-delimited: Common is a nested message under key 10, Content a UTF-8
    /// string under key 18.
    /// </summary>
    public class RoomMessage
    {
        public Common Common { get; set; }
        
        public string Content { get; set; }
        
        public static RoomMessage Deserialize(global::System.IO.Stream stream)
        {
            RoomMessage instance = new RoomMessage();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static RoomMessage DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            RoomMessage instance = new RoomMessage();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static RoomMessage DeserializeLength(global::System.IO.Stream stream, int length)
        {
            RoomMessage instance = new RoomMessage();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static RoomMessage Deserialize(byte[] buffer)
        {
            RoomMessage instance = new RoomMessage();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        public static RoomMessage Deserialize(byte[] buffer, RoomMessage instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Consumes the stream to its end, so a RoomMessage read this way must be the last thing in
        /// the stream.
        /// </summary>
        public static RoomMessage Deserialize(global::System.IO.Stream stream, RoomMessage instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        // A repeated field 1 is merged into the Common already held instead of
                        // replacing it, so later occurrences overwrite only the fields they
                        // contain.
                        if (instance.Common == null)
                            instance.Common = Common.DeserializeLengthDelimited(stream);
                        else
                            Common.DeserializeLengthDelimited(stream, instance.Common);
                        break;
                    case 18:
                        instance.Content = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        break;
                }
            }

            return instance;
        }
        
        /// <summary>
        /// Bounded by its own varint prefix, like the other length-delimited readers; the nested
        /// Common read inside uses a prefix of its own and must end within this limit.
        /// </summary>
        public static RoomMessage DeserializeLengthDelimited(global::System.IO.Stream stream, RoomMessage instance)
        {
            long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        // The nested Common is read by its own prefix; if it runs past this
                        // message's limit, the next limit check throws.
                        if (instance.Common == null)
                            instance.Common = Common.DeserializeLengthDelimited(stream);
                        else
                            Common.DeserializeLengthDelimited(stream, instance.Common);
                        continue;
                    case 18:
                        instance.Content = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                }
            }
            return instance;
        }
        
        /// <summary>
        /// Uses a caller-supplied length in place of a prefix, with the same exact-limit rule and
        /// merge of a repeated Common.
        /// </summary>
        public static RoomMessage DeserializeLength(global::System.IO.Stream stream, int length, RoomMessage instance)
        {
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    default:
                        global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            default:
                                if (key.Field != 0)
                                {
                                    global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                }
                                else
                                    throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                break;
                        }
                        break;
                    case 10:
                        if (instance.Common == null)
                            instance.Common = Common.DeserializeLengthDelimited(stream);
                        else
                            Common.DeserializeLengthDelimited(stream, instance.Common);
                        continue;
                    case 18:
                        instance.Content = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                }
            }
            return instance;
        }
		
        /// <summary>
        /// Common is written as a length-prefixed nested message via the scratch stream, then
        /// Content as a UTF-8 string; both are required.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, RoomMessage instance)
        {
            global::System.IO.MemoryStream intStream = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            
            // A null Common throws before any byte is written; a null Content throws after Common
            // is already on the stream.
            if (instance.Common == null)
                throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Common is required by the proto specification.");
            stream.WriteByte(0x0a);
            intStream.SetLength(0);
            // Writes into the scratch stream, not the output, so its length can be measured before
            // the prefix is written.
            Proto.Common.Serialize(intStream, instance.Common);
            // The size is cast to uint for the varint prefix, so a body over 4 GiB would wrap.
            uint intSize = (uint)intStream.Length;
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, intSize);
            intStream.WriteTo(stream);
            
            if (instance.Content == null)
                throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Content is required by the proto specification.");
            stream.WriteByte(0x12);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Content));
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(intStream);
        }
        
        public static byte[] SerializeToBytes(RoomMessage instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Produces the RoomMessage body in memory, then writes its varint length followed by the
        /// bytes, the form DeserializeLengthDelimited expects.
        /// </summary>
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, RoomMessage instance)
        {
            var buffer = SerializeToBytes(instance);
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
	}
}
