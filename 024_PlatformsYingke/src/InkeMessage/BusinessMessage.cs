/*
 * Reads and writes a business message in the protocol buffers wire format. It holds a required
 * type string, an optional text, a repeated list of unsigned integers, a flag, and four nested
 * messages: sender, gift, online users and likes. The three deserialize loops (to end of stream,
 * to a varint length prefix, to a caller-given length) share the same key dispatch. Each nested
 * field goes to that type's DeserializeLengthDelimited, which reads the nested length prefix
 * itself. Serialize writes fields in field-number order. It builds each nested message in a
 * scratch stream taken from ProtocolParser.Stack, so the length can be written before the bytes.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
namespace Platforms.Yingke.InkeMessage
{
    internal class BusinessMessage
    {
        /// <summary>
        /// 业务消息类型
        /// </summary>
        public string Buztype { get; set; }
        /// <summary>
        /// 聊天文本
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 发送者
        /// </summary>
        public UserInfo FromUser { get; set; }

        /// <summary>
        /// Field 4, read one varint per occurrence. Deserializing into an instance that already has
        /// a list appends to it rather than replacing it.
        /// </summary>
        public List<uint> Cl { get; set; }
        /// <summary>
        /// 是否展示粉丝牌  是 : true  否:false
        /// </summary>
        public bool Fans { get; set; }

        /// <summary>
        /// Field 6, a nested message. Deserializing merges into an existing object instead of
        /// replacing it.
        /// </summary>
        public GiftInfo Gift { get; set; }

        /// <summary>
        /// Field 7, nested and merged the same way as Gift.
        /// </summary>
        public OnlineUsersNotify OnlineUser { get; set; }

        /// <summary>
        /// Field 8, nested and merged the same way as Gift.
        /// </summary>
        public LikeNotify Like { get; set; }
        internal static BusinessMessage Deserialize(Stream stream)
        {
            BusinessMessage instance = new BusinessMessage();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Expects a varint length prefix before the message body.
        /// </summary>
        internal static BusinessMessage DeserializeLengthDelimited(Stream stream)
        {
            BusinessMessage instance = new BusinessMessage();
            BusinessMessage.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads exactly length bytes with no prefix. The stream must support Position.
        /// </summary>
        internal static BusinessMessage DeserializeLength(Stream stream, int length)
        {
            BusinessMessage instance = new BusinessMessage();
            BusinessMessage.DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// The whole buffer is taken as one message.
        /// </summary>
        internal static BusinessMessage Deserialize(byte[] buffer)
        {
            BusinessMessage instance = new BusinessMessage();
            using (var ms = new MemoryStream(buffer))
                BusinessMessage.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an existing instance. Content is reset to an empty string, while the other fields
        /// keep their old values unless the buffer sets them.
        /// </summary>
        internal static BusinessMessage Deserialize(byte[] buffer, BusinessMessage instance)
        {
            using (var ms = new MemoryStream(buffer))
                BusinessMessage.Deserialize(ms, instance);
            return instance;
        }

        internal static BusinessMessage Deserialize(Stream stream, BusinessMessage instance)
        {
            // Content is reset before reading, so a message without field 2 gives an empty string,
            // not null or leftover text. Serialize then writes it as an empty field 2.
            instance.Content = "";
            // The list is only created when missing. An existing list is kept and new values are
            // added after the old ones.
            if (instance.Cl == null)
                instance.Cl = new List<uint>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                // End of stream is the only stop for this loop, so no trailing bytes may follow
                // the message.
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 10 is (1 << 3) | 2: field 1, length-delimited string.
                    case 10:
                        instance.Buztype = ProtocolParser.ReadString(stream);
                        continue;
                    // 18 is (2 << 3) | 2: field 2, length-delimited string.
                    case 18:
                        instance.Content = ProtocolParser.ReadString(stream);
                        continue;
                    // 26 is (3 << 3) | 2: field 3, a nested message whose own length prefix is
                    // consumed by UserInfo.DeserializeLengthDelimited.
                    case 26:
                        // When FromUser already exists, the nested fields are merged into it. A
                        // repeated field 3 therefore updates one object rather than making a new
                        // one.
                        if (instance.FromUser == null)
                            instance.FromUser = InkeMessage.UserInfo.DeserializeLengthDelimited(stream);
                        else
                            InkeMessage.UserInfo.DeserializeLengthDelimited(stream, instance.FromUser);
                        continue;
                    // 32 is (4 << 3) | 0: field 4 as a single varint. Only this unpacked form is
                    // added to Cl; any other key for field 4 reaches the default branch and is
                    // skipped.
                    case 32:
                        instance.Cl.Add(ProtocolParser.ReadUInt32(stream));
                        continue;
                    // 40 is (5 << 3) | 0: field 5, a varint read as a bool.
                    case 40:
                        instance.Fans = ProtocolParser.ReadBool(stream);
                        continue;
                    // 50, 58 and 66 are fields 6, 7 and 8 with wire type 2. Each is a nested
                    // message handled like FromUser.
                    case 50:
                        if (instance.Gift == null)
                            instance.Gift = InkeMessage.GiftInfo.DeserializeLengthDelimited(stream);
                        else
                            InkeMessage.GiftInfo.DeserializeLengthDelimited(stream, instance.Gift);
                        continue;
                    case 58:
                        if (instance.OnlineUser == null)
                            instance.OnlineUser = InkeMessage.OnlineUsersNotify.DeserializeLengthDelimited(stream);
                        else
                            InkeMessage.OnlineUsersNotify.DeserializeLengthDelimited(stream, instance.OnlineUser);
                        continue;
                    case 66:
                        if (instance.Like == null)
                            instance.Like = InkeMessage.LikeNotify.DeserializeLengthDelimited(stream);
                        else
                            InkeMessage.LikeNotify.DeserializeLengthDelimited(stream, instance.Like);
                        continue;
                    default:
                        // Any other key byte is decoded by ReadKey together with the stream. Field
                        // 0 is rejected and all other unknown fields are skipped by wire type.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        /// <summary>
        /// Same reset of Content and reuse of Cl as the unbounded loop, but reading stops at the
        /// prefixed length.
        /// </summary>
        internal static BusinessMessage DeserializeLengthDelimited(Stream stream, BusinessMessage instance)
        {
            instance.Content = "";
            if (instance.Cl == null)
                instance.Cl = new List<uint>();
            // The limit is the prefix value plus the position after the prefix. For example, a
            // prefix of 40 ending at position 2 stops reading at 42.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Running out of bytes before the limit means the message is truncated.
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            instance.Buztype = ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.Content = ProtocolParser.ReadString(stream);
                            continue;
                        case 26:
                            if (instance.FromUser == null)
                                instance.FromUser = InkeMessage.UserInfo.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.UserInfo.DeserializeLengthDelimited(stream, instance.FromUser);
                            continue;
                        case 32:
                            instance.Cl.Add(ProtocolParser.ReadUInt32(stream));
                            continue;
                        case 40:
                            instance.Fans = ProtocolParser.ReadBool(stream);
                            continue;
                        case 50:
                            if (instance.Gift == null)
                                instance.Gift = InkeMessage.GiftInfo.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.GiftInfo.DeserializeLengthDelimited(stream, instance.Gift);
                            continue;
                        case 58:
                            if (instance.OnlineUser == null)
                                instance.OnlineUser = InkeMessage.OnlineUsersNotify.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.OnlineUsersNotify.DeserializeLengthDelimited(stream, instance.OnlineUser);
                            continue;
                        case 66:
                            if (instance.Like == null)
                                instance.Like = InkeMessage.LikeNotify.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.LikeNotify.DeserializeLengthDelimited(stream, instance.Like);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else
                {
                    // Overshooting the limit means a field ran past the declared length, which
                    // throws.
                    if (stream.Position != limit)
                        throw new ProtocolBufferException("Read past max limit");
                    break;
                }
            }
            return instance;
        }

        /// <summary>
        /// Bounded like DeserializeLengthDelimited, but the limit is Position plus the caller's
        /// length, with no prefix read.
        /// </summary>
        internal static BusinessMessage DeserializeLength(Stream stream, int length, BusinessMessage instance)
        {
            instance.Content = "";
            if (instance.Cl == null)
                instance.Cl = new List<uint>();
            // For example, Position 5 and length 20 give a limit of 25.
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
                            instance.Buztype = ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.Content = ProtocolParser.ReadString(stream);
                            continue;
                        case 26:
                            if (instance.FromUser == null)
                                instance.FromUser = InkeMessage.UserInfo.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.UserInfo.DeserializeLengthDelimited(stream, instance.FromUser);
                            continue;
                        case 32:
                            instance.Cl.Add(ProtocolParser.ReadUInt32(stream));
                            continue;
                        case 40:
                            instance.Fans = ProtocolParser.ReadBool(stream);
                            continue;
                        case 50:
                            if (instance.Gift == null)
                                instance.Gift = InkeMessage.GiftInfo.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.GiftInfo.DeserializeLengthDelimited(stream, instance.Gift);
                            continue;
                        case 58:
                            if (instance.OnlineUser == null)
                                instance.OnlineUser = InkeMessage.OnlineUsersNotify.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.OnlineUsersNotify.DeserializeLengthDelimited(stream, instance.OnlineUser);
                            continue;
                        case 66:
                            if (instance.Like == null)
                                instance.Like = InkeMessage.LikeNotify.DeserializeLengthDelimited(stream);
                            else
                                InkeMessage.LikeNotify.DeserializeLengthDelimited(stream, instance.Like);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    continue;
                            }
                    }
                }
                else
                {
                    if (stream.Position != limit)
                        throw new ProtocolBufferException("Read past max limit");
                    break;
                }
            }
            return instance;
        }


        /// <summary>
        /// Writes fields 1 to 8 in order. A nested field is written as its key, a varint byte
        /// count, then the bytes.
        /// </summary>
        internal static void Serialize(Stream stream, BusinessMessage instance)
        {
            // Scratch stream for nested messages. It is taken from the shared ProtocolParser.Stack
            // and returned at the end.
            var msField = ProtocolParser.Stack.Pop();
            //Buztype
            {
                // Buztype is required: null throws before anything is written.
                if (instance.Buztype == null)
                    throw new ProtocolBufferException("Buztype is required by the proto specification.");
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Buztype));
            }
            //Content
            if (instance.Content != null)
            {
                // Content is written whenever it is non-null, including the empty string set by
                // deserialization.
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Content));
            }
            //FromUser
            if (instance.FromUser != null)
            {
                stream.WriteByte(26);
                // The scratch stream is shared by all four nested fields, so it is cleared first.
                // Otherwise the bytes of an earlier nested message would be counted and copied
                // again.
                msField.SetLength(0);
                InkeMessage.UserInfo.Serialize(msField, instance.FromUser);
                // The length must be known before the body, which is why the nested message is
                // built in the scratch stream first.
                var dataLength = (uint)msField.Length;
                ProtocolParser.WriteUInt32(stream, dataLength);
                // WriteTo copies the whole scratch content, which after SetLength(0) is only this
                // nested message.
                msField.WriteTo(stream);
            }
            //Cl
            //There is  list of uints to write.
            if (instance.Cl != null)
            {
                // Each element gets its own key byte 32 and varint. This is the unpacked form,
                // which is the only one the deserialize loops add to Cl.
                foreach (var inst in instance.Cl)
                {
                    stream.WriteByte(32);
                    ProtocolParser.WriteUInt32(stream, inst);
                }
            }
            //Fans
            {
                // Fans has no null state and is always written, so false also appears on the wire
                // as field 5.
                stream.WriteByte(40);
                ProtocolParser.WriteBool(stream, instance.Fans);
            }
            //Gift
            if (instance.Gift != null)
            {
                // Field 6 uses the same clear-serialize-length-copy steps as FromUser.
                stream.WriteByte(50);
                msField.SetLength(0);
                InkeMessage.GiftInfo.Serialize(msField, instance.Gift);
                var dataLength = (uint)msField.Length;
                ProtocolParser.WriteUInt32(stream, dataLength);
                msField.WriteTo(stream);
            }
            //OnlineUser
            if (instance.OnlineUser != null)
            {
                // Field 7, same steps as FromUser.
                stream.WriteByte(58);
                msField.SetLength(0);
                InkeMessage.OnlineUsersNotify.Serialize(msField, instance.OnlineUser);
                var dataLength = (uint)msField.Length;
                ProtocolParser.WriteUInt32(stream, dataLength);
                msField.WriteTo(stream);
            }
            //Like
            if (instance.Like != null)
            {
                // Field 8, same steps as FromUser.
                stream.WriteByte(66);
                msField.SetLength(0);
                InkeMessage.LikeNotify.Serialize(msField, instance.Like);
                var dataLength = (uint)msField.Length;
                ProtocolParser.WriteUInt32(stream, dataLength);
                msField.WriteTo(stream);
            }
            // Returns the scratch stream to the shared stack so later Serialize calls can take it
            // again.
            ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Uses a fresh MemoryStream and returns its contents, with no length prefix.
        /// </summary>
        internal static byte[] SerializeToBytes(BusinessMessage instance)
        {
            using (var ms = new MemoryStream())
            {
                BusinessMessage.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the body first so its exact length can be written as the varint prefix that
        /// DeserializeLengthDelimited expects.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, BusinessMessage instance)
        {
            var data = BusinessMessage.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
}
