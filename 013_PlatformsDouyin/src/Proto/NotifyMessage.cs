/*
 * Reads and writes a notification message and its four nested message types in the Protocol
 * Buffers wire format, using the ProtocolParser helpers for varints, strings and keys. Each type
 * has the same static methods. Deserialize overloads create an instance and hand it to one of
 * three core readers, which differ only in where they stop: at end of stream, at the end of a
 * length prefix, or after a length the caller gives. Readers dispatch on the first key byte, go
 * into nested messages through their length-delimited readers, and skip unknown fields. Writers
 * throw ProtocolBufferException for null required fields and use a scratch buffer from
 * ProtocolParser.Stack to measure each nested message before writing its length.
 */
using System.Collections.Generic;
using System.IO;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

#pragma warning disable CS1591, CS0612, CS3021

namespace Platforms.Douyin.Proto
{
    public partial class NotifyMessage
    {
        /// <summary>
        /// Field 1, length-delimited (key byte 10 = 1 &lt;&lt; 3 | 2). Serialize throws if it is
        /// null. If the field occurs more than once on the wire, later copies are merged into the
        /// existing object.
        /// </summary>
        public global::Platforms.Douyin.Proto.Common Common { get; set; }
        /// <summary>
        /// Field 4, a UTF-8 string (key byte 34 = 4 &lt;&lt; 3 | 2). Required by Serialize. A
        /// repeated occurrence on the wire overwrites the earlier value.
        /// </summary>
        public string ContentField { get; set; }

        public partial class Background
        {
            /// <summary>
            /// Field 2, varint (key byte 16). It is read as a 64-bit varint and cast to int, so
            /// only the low 32 bits are kept.
            /// </summary>
            public int Height { get; set; }
            /// <summary>
            /// Field 4, a string (key byte 34). Serialize throws if it is null.
            /// </summary>
            public string Uri { get; set; }
            /// <summary>
            /// Field 3, repeated string (key byte 26). Each occurrence appends one entry. The
            /// readers create the list when it is null, and Serialize writes nothing for a null
            /// list.
            /// </summary>
            public List<string> UrlList { get; set; }
            /// <summary>
            /// Field 1, varint (key byte 8). Serialize writes it even when it is zero.
            /// </summary>
            public int Width { get; set; }

        }

        public partial class Content
        {
            /// <summary>
            /// Field 1 of Content, a string (key byte 10). Required by Serialize.
            /// </summary>
            public string ContentField { get; set; }
            /// <summary>
            /// Field 2, a varint bool (key byte 16). Serialize writes it even when it is false.
            /// </summary>
            public bool NeedHighLight { get; set; }

        }

        public partial class ContentList
        {
            /// <summary>
            /// Field 1, repeated nested Content (key byte 10). Each occurrence is a separate
            /// length-delimited Content appended to the list.
            /// </summary>
            public List<NotifyMessage.Content> Contents { get; set; }
            /// <summary>
            /// Field 2, a string (key byte 18). Serialize throws if it is null, even when Contents
            /// is empty.
            /// </summary>
            public string HighLightColor { get; set; }

        }

        public partial class Extra
        {
            /// <summary>
            /// Field 1, varint (key byte 8). Serialize writes it even when it is zero.
            /// </summary>
            public long Duration { get; set; }
            /// <summary>
            /// Field 2, nested Background (key byte 18). Required by Serialize, and merged when
            /// repeated on the wire.
            /// </summary>
            public NotifyMessage.Background Background { get; set; }
            /// <summary>
            /// Field 3, nested ContentList (key byte 26). Required by Serialize, and merged when
            /// repeated on the wire.
            /// </summary>
            public NotifyMessage.ContentList ContentList { get; set; }

        }
        /// <summary>
        /// Field 6, nested Extra (key byte 50 = 6 &lt;&lt; 3 | 2). Required by Serialize.
        /// </summary>
        public NotifyMessage.Extra ExtraField { get; set; }
        /// <summary>
        /// Field 7, varint (key byte 56 = 7 &lt;&lt; 3 | 0). The unsigned varint is reinterpreted
        /// as a signed long on read.
        /// </summary>
        public long NotifyClass { get; set; }
        /// <summary>
        /// Field 3, varint (key byte 24 = 3 &lt;&lt; 3 | 0).
        /// </summary>
        public long NotifyType { get; set; }
        /// <summary>
        /// Field 2, a string (key byte 18). Serialize throws if it is null.
        /// </summary>
        public string Schema { get; set; }

        /// <summary>
        /// Treats everything from the current position to the end of the stream as one message. Use
        /// the length-delimited overload when several messages share a stream.
        /// </summary>
        public static NotifyMessage Deserialize(Stream stream)
        {
            var instance = new NotifyMessage();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a length prefix first and stops at the end of that block. This leaves the stream
        /// positioned right after the message, ready for the next one.
        /// </summary>
        public static NotifyMessage DeserializeLengthDelimited(Stream stream)
        {
            var instance = new NotifyMessage();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Same as the length-delimited reader, except the caller gives the byte count instead of
        /// reading a prefix from the stream.
        /// </summary>
        public static NotifyMessage DeserializeLength(Stream stream, int length)
        {
            var instance = new NotifyMessage();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Wraps the whole buffer in a MemoryStream, so every byte of the array must belong to this
        /// one message.
        /// </summary>
        public static NotifyMessage Deserialize(byte[] buffer)
        {
            var instance = new NotifyMessage();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance instead of starting fresh. Scalars and strings are
        /// overwritten, nested messages are merged into the objects already present, and repeated
        /// fields are appended.
        /// </summary>
        public static NotifyMessage Deserialize(byte[] buffer, NotifyMessage instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Core reader with no bound. Fields may arrive in any order and any number of times; the
        /// loop simply applies each one as it is read. Required fields are not checked here, so
        /// absent fields stay null or zero.
        /// </summary>
        public static NotifyMessage Deserialize(Stream stream, NotifyMessage instance)
        {
            while (true)
            {
                // A -1 from ReadByte at a key boundary is the normal end of the message. A stream
                // that ends inside a field's value is left to the ProtocolParser read calls to
                // report.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // The switch matches the whole first key byte, so a case fires only for a
                // single-byte key with the expected wire type. For example, field 1 sent as a
                // varint (key byte 8) does not match case 10; it falls to default and is skipped.
                switch (keyByte)
                {

                    case 10:
                        // Reuses an existing Common object so that a second occurrence of field 1
                        // merges into the first rather than replacing it.
                        if (instance.Common == null)
                            instance.Common = global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
                        else
                            global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
                        continue;

                    case 34:
                        instance.ContentField = ProtocolParser.ReadString(stream);
                        continue;

                    case 50:
                        if (instance.ExtraField == null)
                            instance.ExtraField = NotifyMessage.Extra.DeserializeLengthDelimited(stream);
                        else
                            NotifyMessage.Extra.DeserializeLengthDelimited(stream, instance.ExtraField);
                        continue;

                    case 56:
                        // The value is read as an unsigned 64-bit varint and cast to long. A
                        // ten-byte varint carrying all 64 bits set therefore becomes -1.
                        instance.NotifyClass = (long)ProtocolParser.ReadUInt64(stream);
                        continue;

                    case 24:
                        instance.NotifyType = (long)ProtocolParser.ReadUInt64(stream);
                        continue;

                    case 18:
                        instance.Schema = ProtocolParser.ReadString(stream);
                        continue;

                    default:
                        // ReadKey rebuilds the full key from this first byte plus any continuation
                        // bytes. Field numbers of 16 and above need more than one key byte and
                        // always arrive here.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {

                            default:
                                // Field number 0 is invalid in protobuf. Seeing it usually means
                                // the reader has lost alignment with the field boundaries.
                                if (key.Field == 0)
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                // Consumes the unknown field's value according to its wire type,
                                // so fields this type does not declare are dropped without
                                // breaking the parse.
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }

                }
            }

            return instance;
        }

        /// <summary>
        /// Core bounded reader. It reads a length prefix and parses exactly that many bytes. Every
        /// nested message field in this file is read through this form.
        /// </summary>
        public static NotifyMessage DeserializeLengthDelimited(Stream stream, NotifyMessage instance)
        {
            // The prefix counts bytes after itself. For example, if the prefix is 10 and Position
            // is 20 once the prefix has been read, then limit is 30. Stream.Position must be
            // readable, which non-seekable streams do not support.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Inside a bounded block, reaching end of stream before the limit means the input
                // was truncated, so it is an error here rather than a normal stop.
                if (keyByte == -1)
                    throw new EndOfStreamException();

                switch (keyByte)
                {

                    case 10:
                        if (instance.Common == null)
                            instance.Common = global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
                        else
                            global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
                        continue;

                    case 34:
                        instance.ContentField = ProtocolParser.ReadString(stream);
                        continue;

                    case 50:
                        if (instance.ExtraField == null)
                            instance.ExtraField = NotifyMessage.Extra.DeserializeLengthDelimited(stream);
                        else
                            NotifyMessage.Extra.DeserializeLengthDelimited(stream, instance.ExtraField);
                        continue;

                    case 56:
                        instance.NotifyClass = (long)ProtocolParser.ReadUInt64(stream);
                        continue;

                    case 24:
                        instance.NotifyType = (long)ProtocolParser.ReadUInt64(stream);
                        continue;

                    case 18:
                        instance.Schema = ProtocolParser.ReadString(stream);
                        continue;

                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {

                            default:
                                if (key.Field == 0)
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }

                }
            }

            // The loop ends once Position reaches or passes the limit. Passing it means the last
            // field's value ran beyond the declared length. For example, an 8-byte string starting
            // at position 27 with a limit of 30 ends past 30 and triggers this exception.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Like the length-delimited reader, but the limit is the current Position plus the
        /// caller's length, and no prefix is read from the stream.
        /// </summary>
        public static NotifyMessage DeserializeLength(Stream stream, int length, NotifyMessage instance)
        {
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();

                switch (keyByte)
                {

                    case 10:
                        if (instance.Common == null)
                            instance.Common = global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
                        else
                            global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
                        continue;

                    case 34:
                        instance.ContentField = ProtocolParser.ReadString(stream);
                        continue;

                    case 50:
                        if (instance.ExtraField == null)
                            instance.ExtraField = NotifyMessage.Extra.DeserializeLengthDelimited(stream);
                        else
                            NotifyMessage.Extra.DeserializeLengthDelimited(stream, instance.ExtraField);
                        continue;

                    case 56:
                        instance.NotifyClass = (long)ProtocolParser.ReadUInt64(stream);
                        continue;

                    case 24:
                        instance.NotifyType = (long)ProtocolParser.ReadUInt64(stream);
                        continue;

                    case 18:
                        instance.Schema = ProtocolParser.ReadString(stream);
                        continue;

                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {

                            default:
                                if (key.Field == 0)
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }

                }
            }

            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Writes the fields in the order 1, 4, 6, 7, 3, 2. The readers accept any order, so this
        /// order does not affect round-tripping.
        /// </summary>
        public static void Serialize(Stream stream, NotifyMessage instance)
        {
            // Nested messages need their length written before their bytes, so each one is first
            // serialized into this scratch buffer to measure it. The buffer is taken from the
            // shared stack and pushed back at the end.
            var msField1 = ProtocolParser.Stack.Pop();
            // The required check runs before the key byte is written, so a null Common leaves the
            // output untouched.
            if (instance.Common == null)
                throw new ProtocolBufferException("Common is required by the proto specification.");
            stream.WriteByte(10);

            // Resets the reused buffer so the measured length covers only this sub-message.
            msField1.SetLength(0);
            global::Platforms.Douyin.Proto.Common.Serialize(msField1, instance.Common);

            // The length is taken only after the whole Common has been written into the buffer. It
            // is written as the prefix, and then the buffer is copied to the output.
            uint sizeOfCommon = (uint)msField1.Length;
            ProtocolParser.WriteUInt32(stream, sizeOfCommon);
            msField1.WriteTo(stream);
            // When this throws, the bytes for Common are already in the output stream.
            // SerializeToBytes keeps such partial output out of a caller's shared stream.
            if (instance.ContentField == null)
                throw new ProtocolBufferException("ContentField is required by the proto specification.");
            stream.WriteByte(34);
            // The string is written as key 34, then the length-prefixed UTF-8 bytes. For example,
            // "ab" becomes 34, 2, and two bytes.
            ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.ContentField));
            if (instance.ExtraField == null)
                throw new ProtocolBufferException("ExtraField is required by the proto specification.");
            stream.WriteByte(50);

            // The same scratch buffer is cleared again for Extra. Extra.Serialize takes its own
            // buffer from the stack, so its inner work does not disturb this one while it is being
            // filled.
            msField1.SetLength(0);
            NotifyMessage.Extra.Serialize(msField1, instance.ExtraField);

            uint sizeOfExtra = (uint)msField1.Length;
            ProtocolParser.WriteUInt32(stream, sizeOfExtra);
            msField1.WriteTo(stream);
            // NotifyClass and NotifyType carry no null check and are written even when zero.
            stream.WriteByte(56);
            // A negative long becomes a large ulong when cast, so it is written as a ten-byte
            // varint.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.NotifyClass);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.NotifyType);
            if (instance.Schema == null)
                throw new ProtocolBufferException("Schema is required by the proto specification.");
            stream.WriteByte(18);
            ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Schema));
            // Returns the scratch buffer to the shared stack for the next Serialize call.
            ProtocolParser.Stack.Push(msField1);
        }

        /// <summary>
        /// Serializes into a fresh MemoryStream and returns its contents as a new array.
        /// Required-field exceptions propagate from Serialize.
        /// </summary>
        public static byte[] SerializeToBytes(NotifyMessage instance)
        {
            using (var ms = new MemoryStream())
            {
                NotifyMessage.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the complete message bytes first so that their length is known. It then writes
        /// that length as a prefix followed by the bytes, which is the layout
        /// DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, NotifyMessage instance)
        {
            byte[] buffer = NotifyMessage.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }


        public partial class Background
        {

            /// <summary>
            /// Reads a Background from the current position to end of stream.
            /// </summary>
            public static Background Deserialize(Stream stream)
            {
                var instance = new Background();
                Deserialize(stream, instance);
                return instance;
            }

            /// <summary>
            /// Reads one length-prefixed Background and leaves the stream just after it.
            /// </summary>
            public static Background DeserializeLengthDelimited(Stream stream)
            {
                var instance = new Background();
                DeserializeLengthDelimited(stream, instance);
                return instance;
            }

            public static Background DeserializeLength(Stream stream, int length)
            {
                var instance = new Background();
                DeserializeLength(stream, length, instance);
                return instance;
            }

            public static Background Deserialize(byte[] buffer)
            {
                var instance = new Background();
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            /// <summary>
            /// Merges into an existing Background. Because UrlList is appended to and never
            /// cleared, URLs already in the list stay ahead of the new ones.
            /// </summary>
            public static Background Deserialize(byte[] buffer, Background instance)
            {
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            public static Background Deserialize(Stream stream, Background instance)
            {
                // Creates the list before parsing. This way appends work, and the result has an
                // empty list rather than null when no URLs are present.
                if (instance.UrlList == null)
                    instance.UrlList = new List<string>();
                while (true)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        break;

                    switch (keyByte)
                    {

                        case 16:
                            // The cast keeps the low 32 bits of the 64-bit varint. For example, a
                            // varint of 2^32 + 5 yields 5.
                            instance.Height = (int)ProtocolParser.ReadUInt64(stream);
                            continue;

                        case 34:
                            instance.Uri = ProtocolParser.ReadString(stream);
                            continue;

                        case 26:
                            // Each key-26 entry appends one string. Duplicate URLs are all kept.
                            instance.UrlList.Add(ProtocolParser.ReadString(stream));
                            continue;

                        case 8:
                            instance.Width = (int)ProtocolParser.ReadUInt64(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                return instance;
            }

            /// <summary>
            /// Bounded Background reader. It applies the same field handling as the unbounded
            /// reader, but stops at the length prefix.
            /// </summary>
            public static Background DeserializeLengthDelimited(Stream stream, Background instance)
            {
                if (instance.UrlList == null)
                    instance.UrlList = new List<string>();
                // The limit is the prefix value plus the position after the prefix, exactly as in
                // NotifyMessage's bounded reader.
                long limit = ProtocolParser.ReadUInt32(stream);
                limit += stream.Position;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 16:
                            instance.Height = (int)ProtocolParser.ReadUInt64(stream);
                            continue;

                        case 34:
                            instance.Uri = ProtocolParser.ReadString(stream);
                            continue;

                        case 26:
                            instance.UrlList.Add(ProtocolParser.ReadString(stream));
                            continue;

                        case 8:
                            instance.Width = (int)ProtocolParser.ReadUInt64(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                // Throws when the last field read ran past the declared Background length.
                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Parses a caller-given number of bytes into a Background. It still creates UrlList
            /// first, so the list is non-null afterwards.
            /// </summary>
            public static Background DeserializeLength(Stream stream, int length, Background instance)
            {
                if (instance.UrlList == null)
                    instance.UrlList = new List<string>();
                long limit = stream.Position + length;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 16:
                            instance.Height = (int)ProtocolParser.ReadUInt64(stream);
                            continue;

                        case 34:
                            instance.Uri = ProtocolParser.ReadString(stream);
                            continue;

                        case 26:
                            instance.UrlList.Add(ProtocolParser.ReadString(stream));
                            continue;

                        case 8:
                            instance.Width = (int)ProtocolParser.ReadUInt64(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Writes the fields in the order 2, 4, 3 (repeated), 1. Height and Width are written
            /// even when zero.
            /// </summary>
            public static void Serialize(Stream stream, Background instance)
            {
                var msField1 = ProtocolParser.Stack.Pop();
                stream.WriteByte(16);
                ProtocolParser.WriteUInt64(stream, (ulong)instance.Height);
                // Only Uri is required. The check comes after Height has already been written to
                // the stream.
                if (instance.Uri == null)
                    throw new ProtocolBufferException("Uri is required by the proto specification.");
                stream.WriteByte(34);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Uri));
                // A null list and an empty list both produce no field-3 bytes. Either one reads
                // back as an empty list.
                if (instance.UrlList != null)
                {
                    foreach (var urlListItem in instance.UrlList)
                    {
                        // Each URL gets its own key byte and length-prefixed UTF-8 value, which is
                        // the non-packed repeated layout the readers expect.
                        stream.WriteByte(26);
                        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(urlListItem));
                    }
                }
                stream.WriteByte(8);
                // Width is written last. A negative int sign-extends when cast to ulong, producing
                // a ten-byte varint.
                ProtocolParser.WriteUInt64(stream, (ulong)instance.Width);
                ProtocolParser.Stack.Push(msField1);
            }

            public static byte[] SerializeToBytes(Background instance)
            {
                using (var ms = new MemoryStream())
                {
                    Background.Serialize(ms, instance);
                    return ms.ToArray();
                }
            }

            /// <summary>
            /// Produces the bytes that Extra's readers consume for field 2: a length prefix
            /// followed by the Background's fields.
            /// </summary>
            public static void SerializeLengthDelimited(Stream stream, Background instance)
            {
                byte[] buffer = Background.SerializeToBytes(instance);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                stream.Write(buffer, 0, buffer.Length);
            }

        }

        public partial class Content
        {

            /// <summary>
            /// Reads a Content from the current position to end of stream.
            /// </summary>
            public static Content Deserialize(Stream stream)
            {
                var instance = new Content();
                Deserialize(stream, instance);
                return instance;
            }

            public static Content DeserializeLengthDelimited(Stream stream)
            {
                var instance = new Content();
                DeserializeLengthDelimited(stream, instance);
                return instance;
            }

            public static Content DeserializeLength(Stream stream, int length)
            {
                var instance = new Content();
                DeserializeLength(stream, length, instance);
                return instance;
            }

            public static Content Deserialize(byte[] buffer)
            {
                var instance = new Content();
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            public static Content Deserialize(byte[] buffer, Content instance)
            {
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            /// <summary>
            /// Unbounded Content reader. Its only fields are the string and the highlight flag;
            /// anything else is skipped.
            /// </summary>
            public static Content Deserialize(Stream stream, Content instance)
            {
                while (true)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        break;

                    switch (keyByte)
                    {

                        case 10:
                            instance.ContentField = ProtocolParser.ReadString(stream);
                            continue;

                        case 16:
                            // Reads the flag as a varint bool through ProtocolParser.ReadBool.
                            instance.NeedHighLight = ProtocolParser.ReadBool(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                return instance;
            }

            /// <summary>
            /// Bounded Content reader. ContentList's readers call it once for each element of
            /// Contents.
            /// </summary>
            public static Content DeserializeLengthDelimited(Stream stream, Content instance)
            {
                // For example, a prefix of 6 read when Position becomes 40 gives limit 46, so
                // exactly six bytes of Content are parsed.
                long limit = ProtocolParser.ReadUInt32(stream);
                limit += stream.Position;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 10:
                            instance.ContentField = ProtocolParser.ReadString(stream);
                            continue;

                        case 16:
                            instance.NeedHighLight = ProtocolParser.ReadBool(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                // Throws when a field inside this Content ran past its declared length.
                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Parses a caller-given number of bytes as one Content.
            /// </summary>
            public static Content DeserializeLength(Stream stream, int length, Content instance)
            {
                long limit = stream.Position + length;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 10:
                            instance.ContentField = ProtocolParser.ReadString(stream);
                            continue;

                        case 16:
                            instance.NeedHighLight = ProtocolParser.ReadBool(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Writes field 1, then field 2. Only ContentField is required.
            /// </summary>
            public static void Serialize(Stream stream, Content instance)
            {
                var msField1 = ProtocolParser.Stack.Pop();
                if (instance.ContentField == null)
                    throw new ProtocolBufferException("ContentField is required by the proto specification.");
                // Key byte 10 marks field 1 as length-delimited, and the UTF-8 bytes follow with
                // their length.
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.ContentField));
                stream.WriteByte(16);
                // The flag is written even when false.
                ProtocolParser.WriteBool(stream, instance.NeedHighLight);
                ProtocolParser.Stack.Push(msField1);
            }

            public static byte[] SerializeToBytes(Content instance)
            {
                using (var ms = new MemoryStream())
                {
                    Content.Serialize(ms, instance);
                    return ms.ToArray();
                }
            }

            /// <summary>
            /// Length-prefixed form of a single Content, matching what DeserializeLengthDelimited
            /// reads.
            /// </summary>
            public static void SerializeLengthDelimited(Stream stream, Content instance)
            {
                byte[] buffer = Content.SerializeToBytes(instance);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                stream.Write(buffer, 0, buffer.Length);
            }

        }

        public partial class ContentList
        {

            /// <summary>
            /// Reads a ContentList from the current position to end of stream.
            /// </summary>
            public static ContentList Deserialize(Stream stream)
            {
                var instance = new ContentList();
                Deserialize(stream, instance);
                return instance;
            }

            public static ContentList DeserializeLengthDelimited(Stream stream)
            {
                var instance = new ContentList();
                DeserializeLengthDelimited(stream, instance);
                return instance;
            }

            public static ContentList DeserializeLength(Stream stream, int length)
            {
                var instance = new ContentList();
                DeserializeLength(stream, length, instance);
                return instance;
            }

            public static ContentList Deserialize(byte[] buffer)
            {
                var instance = new ContentList();
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            public static ContentList Deserialize(byte[] buffer, ContentList instance)
            {
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            /// <summary>
            /// Unbounded ContentList reader. It ensures Contents exists, so callers get an empty
            /// list rather than null when there are no elements.
            /// </summary>
            public static ContentList Deserialize(Stream stream, ContentList instance)
            {
                if (instance.Contents == null)
                    instance.Contents = new List<NotifyMessage.Content>();
                while (true)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        break;

                    switch (keyByte)
                    {

                        case 10:
                            // Each key-10 occurrence holds one length-prefixed Content, which is
                            // parsed as a new object and appended. Elements are never merged with
                            // each other.
                            instance.Contents.Add(NotifyMessage.Content.DeserializeLengthDelimited(stream));
                            continue;

                        case 18:
                            // A repeated HighLightColor overwrites the earlier value.
                            instance.HighLightColor = ProtocolParser.ReadString(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                return instance;
            }

            /// <summary>
            /// Bounded ContentList reader, used by Extra for field 3. It creates Contents first,
            /// then parses up to the prefix limit.
            /// </summary>
            public static ContentList DeserializeLengthDelimited(Stream stream, ContentList instance)
            {
                if (instance.Contents == null)
                    instance.Contents = new List<NotifyMessage.Content>();
                long limit = ProtocolParser.ReadUInt32(stream);
                limit += stream.Position;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 10:
                            instance.Contents.Add(NotifyMessage.Content.DeserializeLengthDelimited(stream));
                            continue;

                        case 18:
                            instance.HighLightColor = ProtocolParser.ReadString(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                // Throws when the last element or string ran past the ContentList's declared
                // length.
                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Parses a caller-given number of bytes as a ContentList, appending to any Contents
            /// already present.
            /// </summary>
            public static ContentList DeserializeLength(Stream stream, int length, ContentList instance)
            {
                if (instance.Contents == null)
                    instance.Contents = new List<NotifyMessage.Content>();
                long limit = stream.Position + length;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 10:
                            instance.Contents.Add(NotifyMessage.Content.DeserializeLengthDelimited(stream));
                            continue;

                        case 18:
                            instance.HighLightColor = ProtocolParser.ReadString(stream);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Writes every Content as its own field-1 entry, then the required HighLightColor.
            /// </summary>
            public static void Serialize(Stream stream, ContentList instance)
            {
                var msField1 = ProtocolParser.Stack.Pop();
                if (instance.Contents != null)
                {
                    foreach (var contentsItem in instance.Contents)
                    {
                        stream.WriteByte(10);

                        // Clears the scratch buffer for each element so each length prefix covers
                        // only that element. For example, a Content with ContentField "hi" and
                        // NeedHighLight true serializes to 10, 2, two bytes, 16, 1, which is six
                        // bytes, so 10, 6 and those six bytes are written.
                        msField1.SetLength(0);
                        NotifyMessage.Content.Serialize(msField1, contentsItem);

                        uint sizeOfContentsItem = (uint)msField1.Length;
                        ProtocolParser.WriteUInt32(stream, sizeOfContentsItem);
                        msField1.WriteTo(stream);
                    }
                }
                // The check runs after all elements are written. On null, the element bytes are
                // already in the output.
                if (instance.HighLightColor == null)
                    throw new ProtocolBufferException("HighLightColor is required by the proto specification.");
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.HighLightColor));
                // Pushes the scratch buffer back. Extra.Serialize passes its own buffer as this
                // method's output stream, which is why this level needs a separate one.
                ProtocolParser.Stack.Push(msField1);
            }

            public static byte[] SerializeToBytes(ContentList instance)
            {
                using (var ms = new MemoryStream())
                {
                    ContentList.Serialize(ms, instance);
                    return ms.ToArray();
                }
            }

            /// <summary>
            /// Length-prefixed form, matching what Extra's readers expect for field 3.
            /// </summary>
            public static void SerializeLengthDelimited(Stream stream, ContentList instance)
            {
                byte[] buffer = ContentList.SerializeToBytes(instance);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                stream.Write(buffer, 0, buffer.Length);
            }

        }

        public partial class Extra
        {

            /// <summary>
            /// Reads an Extra from the current position to end of stream.
            /// </summary>
            public static Extra Deserialize(Stream stream)
            {
                var instance = new Extra();
                Deserialize(stream, instance);
                return instance;
            }

            public static Extra DeserializeLengthDelimited(Stream stream)
            {
                var instance = new Extra();
                DeserializeLengthDelimited(stream, instance);
                return instance;
            }

            public static Extra DeserializeLength(Stream stream, int length)
            {
                var instance = new Extra();
                DeserializeLength(stream, length, instance);
                return instance;
            }

            public static Extra Deserialize(byte[] buffer)
            {
                var instance = new Extra();
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            public static Extra Deserialize(byte[] buffer, Extra instance)
            {
                using (var ms = new MemoryStream(buffer))
                    Deserialize(ms, instance);
                return instance;
            }

            /// <summary>
            /// Unbounded Extra reader. Its two nested fields are each read with their own length
            /// prefix through the nested types' bounded readers.
            /// </summary>
            public static Extra Deserialize(Stream stream, Extra instance)
            {
                while (true)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        break;

                    switch (keyByte)
                    {

                        case 8:
                            // The varint is reinterpreted as a signed long, as with the other
                            // 64-bit fields.
                            instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
                            continue;

                        case 18:
                            // A second Background occurrence merges into the first, so its URLs
                            // append to the existing UrlList.
                            if (instance.Background == null)
                                instance.Background = NotifyMessage.Background.DeserializeLengthDelimited(stream);
                            else
                                NotifyMessage.Background.DeserializeLengthDelimited(stream, instance.Background);
                            continue;

                        case 26:
                            // A second ContentList occurrence merges, so its elements append to
                            // the existing Contents.
                            if (instance.ContentList == null)
                                instance.ContentList = NotifyMessage.ContentList.DeserializeLengthDelimited(stream);
                            else
                                NotifyMessage.ContentList.DeserializeLengthDelimited(stream, instance.ContentList);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                return instance;
            }

            /// <summary>
            /// Bounded Extra reader, used by NotifyMessage for field 6.
            /// </summary>
            public static Extra DeserializeLengthDelimited(Stream stream, Extra instance)
            {
                // As elsewhere, the limit is the prefix value plus the position after the prefix,
                // so nested reads stop inside this Extra's bytes.
                long limit = ProtocolParser.ReadUInt32(stream);
                limit += stream.Position;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 8:
                            instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
                            continue;

                        case 18:
                            if (instance.Background == null)
                                instance.Background = NotifyMessage.Background.DeserializeLengthDelimited(stream);
                            else
                                NotifyMessage.Background.DeserializeLengthDelimited(stream, instance.Background);
                            continue;

                        case 26:
                            if (instance.ContentList == null)
                                instance.ContentList = NotifyMessage.ContentList.DeserializeLengthDelimited(stream);
                            else
                                NotifyMessage.ContentList.DeserializeLengthDelimited(stream, instance.ContentList);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                // Throws when a nested Background or ContentList ran past the end of this Extra.
                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Parses a caller-given number of bytes as an Extra. The two nested fields still carry
            /// their own length prefixes inside that span.
            /// </summary>
            public static Extra DeserializeLength(Stream stream, int length, Extra instance)
            {
                long limit = stream.Position + length;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();

                    switch (keyByte)
                    {

                        case 8:
                            instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
                            continue;

                        case 18:
                            if (instance.Background == null)
                                instance.Background = NotifyMessage.Background.DeserializeLengthDelimited(stream);
                            else
                                NotifyMessage.Background.DeserializeLengthDelimited(stream, instance.Background);
                            continue;

                        case 26:
                            if (instance.ContentList == null)
                                instance.ContentList = NotifyMessage.ContentList.DeserializeLengthDelimited(stream);
                            else
                                NotifyMessage.ContentList.DeserializeLengthDelimited(stream, instance.ContentList);
                            continue;

                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {

                                default:
                                    if (key.Field == 0)
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }

                    }
                }

                if (stream.Position != limit)
                    throw new ProtocolBufferException("Read past max limit");
                return instance;
            }

            /// <summary>
            /// Writes fields 1, 2, 3. Both nested messages are required and are measured in the
            /// same scratch buffer, one after the other.
            /// </summary>
            public static void Serialize(Stream stream, Extra instance)
            {
                var msField1 = ProtocolParser.Stack.Pop();
                // Duration has no null check and is written first, even when zero.
                stream.WriteByte(8);
                ProtocolParser.WriteUInt64(stream, (ulong)instance.Duration);
                if (instance.Background == null)
                    throw new ProtocolBufferException("Background is required by the proto specification.");
                stream.WriteByte(18);

                // The buffer is cleared before Background so its length excludes any earlier
                // contents.
                msField1.SetLength(0);
                NotifyMessage.Background.Serialize(msField1, instance.Background);

                uint sizeOfBackground = (uint)msField1.Length;
                ProtocolParser.WriteUInt32(stream, sizeOfBackground);
                msField1.WriteTo(stream);
                if (instance.ContentList == null)
                    throw new ProtocolBufferException("ContentList is required by the proto specification.");
                stream.WriteByte(26);

                // The buffer is cleared again, so the ContentList length does not include the
                // Background bytes written just before.
                msField1.SetLength(0);
                NotifyMessage.ContentList.Serialize(msField1, instance.ContentList);

                // The prefix is the size of the ContentList alone, and the buffer bytes are copied
                // right after it.
                uint sizeOfContentList = (uint)msField1.Length;
                ProtocolParser.WriteUInt32(stream, sizeOfContentList);
                msField1.WriteTo(stream);
                // Hands the scratch buffer back to ProtocolParser.Stack for the next caller.
                ProtocolParser.Stack.Push(msField1);
            }

            /// <summary>
            /// Serializes an Extra into a fresh array. Any required-field exception propagates to
            /// the caller.
            /// </summary>
            public static byte[] SerializeToBytes(Extra instance)
            {
                using (var ms = new MemoryStream())
                {
                    Extra.Serialize(ms, instance);
                    return ms.ToArray();
                }
            }

            /// <summary>
            /// Length-prefixed Extra, the layout NotifyMessage's readers expect for field 6.
            /// </summary>
            public static void SerializeLengthDelimited(Stream stream, Extra instance)
            {
                byte[] buffer = Extra.SerializeToBytes(instance);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                stream.Write(buffer, 0, buffer.Length);
            }

        }

    }

}
#pragma warning restore CS1591, CS0612, CS3021
