/*
 * Reads and writes nested fan-club records in the Protocol Buffers wire format by hand, with one
 * family of static methods for each message type. Writers put tag bytes and varints straight onto
 * the target stream. For each embedded message, they first encode the child into a scratch buffer
 * popped from ProtocolParser.Stack, so the child's byte length can be written before its bytes;
 * the buffer is pushed back afterwards. Readers loop over tag bytes, fill known fields, skip
 * unknown ones, and stop either at end of stream or at a byte limit taken from a length prefix or
 * an argument. Nesting runs from MapFansClubData to FansClubData to UserBadge to MapImage to
 * Image.
 */
using System.Collections.Generic;
using System.IO;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
    public partial class User
    {
        /// <summary>
        /// 粉丝团
        /// </summary>
        public partial class FansClub
        {
            /// <summary>
            /// 粉丝团数据
            /// </summary>
            public partial class FansClubData
            {
                /// <summary>
                /// Writes the fields of one FansClubData as tag-prefixed values in the order field
                /// 5, 4, 1, 2, 3; readers match fields by tag, so this order does not change
                /// decoding. Badge and ClubName must be non-null, or a ProtocolBufferException is
                /// thrown partway through, after any gift ids have already reached the stream.
                /// </summary>
                public static void Serialize(Stream stream, User.FansClub.FansClubData instance)
                {
                    // The scratch buffer is taken before any writing and returned at the end.
                    // Nested Serialize calls pop their own buffers while this one is still out of
                    // the stack, so they write to a different buffer.
                    var msField4 = ProtocolParser.Stack.Pop();
                    //AvailableGiftIds 5
                    if (instance.AvailableGiftIds != null)
                    {
                        // Each gift id goes out as its own tag-plus-varint pair, the unpacked form
                        // of a repeated field. An empty list and a null list both write nothing.
                        foreach (var item in instance.AvailableGiftIds)
                        {
                            // 40 is (5 << 3) | 0: field 5 with the varint wire type.
                            stream.WriteByte(40);
                            // The cast to ulong sign-extends a negative id to 64 bits, so it takes
                            // ten varint bytes, while an id of 300 takes two bytes (0xAC 0x02).
                            ProtocolParser.WriteUInt64(stream, (ulong)item);
                        }
                    }
                    if (instance.Badge == null)
                        throw new ProtocolBufferException("Badge is required by the proto specification.");
                    // 34 is (4 << 3) | 2: field 4, length-delimited, so a byte count must come
                    // before the badge bytes.
                    stream.WriteByte(34);
                    // The buffer is cleared first so that its Length is exactly the badge's
                    // encoded size; leftover bytes from an earlier use would otherwise inflate the
                    // prefix and be copied out with the badge.
                    msField4.SetLength(0);
                    User.FansClub.FansClubData.UserBadge.Serialize(msField4, instance.Badge);
                    // The length is known only after the badge is fully encoded, which is why the
                    // badge is built in the buffer and not on the target stream. For a 12-byte
                    // badge, the prefix is the single varint byte 0x0C.
                    var BadgeLength = (uint)msField4.Length;
                    ProtocolParser.WriteUInt32(stream, BadgeLength);
                    msField4.WriteTo(stream);
                    if (instance.ClubName == null)
                        throw new ProtocolBufferException("ClubName is required by the proto specification.");
                    // 10 is (1 << 3) | 2: field 1, length-delimited. The club name is encoded as
                    // UTF-8, so one CJK character counts as three bytes in the written length.
                    stream.WriteByte(10);
                    ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.ClubName));
                    // 16 and 24 are fields 2 and 3 with the varint wire type. Both are always
                    // written, even when the value is zero, unlike the gift list, which can be
                    // absent.
                    stream.WriteByte(16);
                    ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
                    stream.WriteByte(24);
                    ProtocolParser.WriteUInt64(stream, (ulong)instance.user_fans_club_status);
                    // Pushing the buffer back lets the next Serialize call on any message type
                    // reuse it.
                    ProtocolParser.Stack.Push(msField4);
                }
                /// <summary>
                /// Encodes into a fresh MemoryStream and returns a copy of its contents without a
                /// length prefix: the same bytes Serialize writes to any stream.
                /// </summary>
                public static byte[] SerializeToBytes(User.FansClub.FansClubData instance)
                {
                    using (var ms = new MemoryStream())
                    {
                        User.FansClub.FansClubData.Serialize(ms, instance);
                        return ms.ToArray();
                    }
                }
                /// <summary>
                /// Encodes the whole message first, because its length must come before it. A
                /// 5-byte message yields the byte 0x05 followed by those 5 bytes, which is the
                /// shape the length-delimited readers consume.
                /// </summary>
                public static void SerializeLengthDelimited(Stream stream, User.FansClub.FansClubData instance)
                {
                    byte[] buffer = User.FansClub.FansClubData.SerializeToBytes(instance);
                    ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                    stream.Write(buffer, 0, buffer.Length);
                }

                /// <summary>
                /// Badge message: repeated icon entries in field 1 and a title string in field 2.
                /// </summary>
                public class UserBadge
                {
                    /// <summary>
                    /// 图标
                    /// </summary>
                    public List<User.FansClub.FansClubData.UserBadge.MapImage> Icons
                    {
                        get;
                        set;
                    }

                    /// <summary>
                    /// Required when writing, because Serialize throws if it is null. The readers
                    /// simply leave it null when field 2 is absent.
                    /// </summary>
                    public string Title
                    {
                        get;
                        set;
                    }

                    /// <summary>
                    /// These factories each create an empty badge and pass it to the matching
                    /// overload that takes an instance, so all parsing rules live in those three
                    /// loops. That overload also creates the Icons list.
                    /// </summary>
                    public static User.FansClub.FansClubData.UserBadge Deserialize(Stream stream)
                    {
                        User.FansClub.FansClubData.UserBadge instance = new User.FansClub.FansClubData.UserBadge();
                        User.FansClub.FansClubData.UserBadge.Deserialize(stream, instance);
                        return instance;
                    }
                    public static User.FansClub.FansClubData.UserBadge DeserializeLengthDelimited(Stream stream)
                    {
                        User.FansClub.FansClubData.UserBadge instance = new User.FansClub.FansClubData.UserBadge();
                        User.FansClub.FansClubData.UserBadge.DeserializeLengthDelimited(stream, instance);
                        return instance;
                    }
                    public static User.FansClub.FansClubData.UserBadge DeserializeLength(Stream stream, int length)
                    {
                        User.FansClub.FansClubData.UserBadge instance = new User.FansClub.FansClubData.UserBadge();
                        User.FansClub.FansClubData.UserBadge.DeserializeLength(stream, length, instance);
                        return instance;
                    }
                    /// <summary>
                    /// The byte-array forms wrap the array in a MemoryStream that is disposed after
                    /// parsing. The whole array, up to its end, is read as one badge.
                    /// </summary>
                    public static User.FansClub.FansClubData.UserBadge Deserialize(byte[] buffer)
                    {
                        User.FansClub.FansClubData.UserBadge instance = new User.FansClub.FansClubData.UserBadge();
                        using (var ms = new MemoryStream(buffer))
                            User.FansClub.FansClubData.UserBadge.Deserialize(ms, instance);
                        return instance;
                    }
                    /// <summary>
                    /// Fills the given instance, so icons already in its list stay and new ones are
                    /// appended after them.
                    /// </summary>
                    public static User.FansClub.FansClubData.UserBadge Deserialize(byte[] buffer, User.FansClub.FansClubData.UserBadge instance)
                    {
                        using (var ms = new MemoryStream(buffer))
                            User.FansClub.FansClubData.UserBadge.Deserialize(ms, instance);
                        return instance;
                    }
                    /// <summary>
                    /// Parses until ReadByte reports end of stream, so the stream must hold this
                    /// badge and nothing after it; any following bytes would be read as more badge
                    /// fields.
                    /// </summary>
                    public static User.FansClub.FansClubData.UserBadge Deserialize(Stream stream, User.FansClub.FansClubData.UserBadge instance)
                    {
                        // Ensures Icons is not null after reading, even when no field 1 appears.
                        if (instance.Icons == null)
                            instance.Icons = new List<User.FansClub.FansClubData.UserBadge.MapImage>();
                        while (true)
                        {
                            // A clean end of input is accepted here, between fields, and ends the
                            // message.
                            int keyByte = stream.ReadByte();
                            if (keyByte == -1)
                                break;
                            // Single-byte keys of known fields are matched directly. Any other
                            // byte may be the first byte of a multi-byte varint key, so it goes to
                            // ReadKey to finish decoding.
                            switch (keyByte)
                            {
                                default:
                                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                    switch (key.Field)
                                    {
                                        default:
                                            // Fields this type does not declare are skipped
                                            // according to their wire type instead of being
                                            // rejected.
                                            ProtocolParser.SkipKey(stream, key);
                                            break;
                                        // Field number 0 is not valid in protobuf, so meeting it
                                        // means the reader has lost its place in the data.
                                        case 0:
                                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    }
                                    continue;
                                case 10:

                                    // Each occurrence of field 1 appends one icon. The nested
                                    // reader consumes its own length prefix, so the loop resumes
                                    // right after that icon.
                                    instance.Icons.Add(User.FansClub.FansClubData.UserBadge.MapImage.DeserializeLengthDelimited(stream));
                                    continue;
                                case 18:

                                    // If field 2 appears more than once, the last value wins.
                                    instance.Title = ProtocolParser.ReadString(stream);
                                    continue;
                            }
                        }

                        return instance;
                    }
                    /// <summary>
                    /// Handles fields like the unbounded reader, but reads a varint length first
                    /// and stops after that many bytes. For example, a prefix of 7 with Position
                    /// then at 10 gives a limit of 17. The stream's Position must be readable.
                    /// </summary>
                    public static User.FansClub.FansClubData.UserBadge DeserializeLengthDelimited(Stream stream, User.FansClub.FansClubData.UserBadge instance)
                    {
                        if (instance.Icons == null)
                            instance.Icons = new List<User.FansClub.FansClubData.UserBadge.MapImage>();
                        long limit = ProtocolParser.ReadUInt32(stream);
                        limit += stream.Position;
                        while (true)
                        {
                            // Landing exactly on the limit ends the message. Going past it means a
                            // field ran over the declared size; that is reported as an error
                            // instead of reading on into the next message's bytes.
                            if (stream.Position >= limit)
                            {
                                if (stream.Position == limit)
                                    break;
                                else
                                    throw new ProtocolBufferException("Read past max limit");
                            }
                            int keyByte = stream.ReadByte();
                            // Here, end of stream before the limit means the data was cut short,
                            // so the method throws instead of returning a partial badge.
                            if (keyByte == -1)
                                throw new EndOfStreamException();
                            switch (keyByte)
                            {
                                default:
                                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                    switch (key.Field)
                                    {
                                        default:
                                            ProtocolParser.SkipKey(stream, key);
                                            break;
                                        case 0:
                                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    }
                                    continue;
                                case 10:

                                    instance.Icons.Add(User.FansClub.FansClubData.UserBadge.MapImage.DeserializeLengthDelimited(stream));
                                    continue;
                                case 18:

                                    instance.Title = ProtocolParser.ReadString(stream);
                                    continue;
                            }
                        }

                        return instance;
                    }
                    /// <summary>
                    /// Like the length-delimited reader, but the caller supplies the byte count and
                    /// no prefix is read. A length of 0 returns the instance unchanged, apart from
                    /// Icons being created.
                    /// </summary>
                    public static User.FansClub.FansClubData.UserBadge DeserializeLength(Stream stream, int length, User.FansClub.FansClubData.UserBadge instance)
                    {
                        if (instance.Icons == null)
                            instance.Icons = new List<User.FansClub.FansClubData.UserBadge.MapImage>();
                        // The limit is absolute: 20 bytes requested at Position 100 stops reading
                        // at 120.
                        long limit = stream.Position + length;
                        while (true)
                        {
                            if (stream.Position >= limit)
                            {
                                if (stream.Position == limit)
                                    break;
                                else
                                    throw new ProtocolBufferException("Read past max limit");
                            }
                            int keyByte = stream.ReadByte();
                            if (keyByte == -1)
                                throw new EndOfStreamException();
                            switch (keyByte)
                            {
                                default:
                                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                    switch (key.Field)
                                    {
                                        default:
                                            ProtocolParser.SkipKey(stream, key);
                                            break;
                                        case 0:
                                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                    }
                                    continue;
                                case 10:

                                    instance.Icons.Add(User.FansClub.FansClubData.UserBadge.MapImage.DeserializeLengthDelimited(stream));
                                    continue;
                                case 18:

                                    instance.Title = ProtocolParser.ReadString(stream);
                                    continue;
                            }
                        }

                        return instance;
                    }
                    /// <summary>
                    /// Writes each icon as field 1, a length-prefixed MapImage, and then the title
                    /// as field 2. A null Icons list writes no icons, but a null Title throws after
                    /// any icons are already written.
                    /// </summary>
                    public static void Serialize(Stream stream, User.FansClub.FansClubData.UserBadge instance)
                    {
                        var msField1 = ProtocolParser.Stack.Pop();
                        if (instance.Icons != null)
                        {
                            foreach (var item in instance.Icons)
                            {
                                stream.WriteByte(10);
                                // Reset for every icon because the same buffer is reused in the
                                // loop; otherwise the second icon's prefix would also count the
                                // first icon's bytes.
                                msField1.SetLength(0);
                                User.FansClub.FansClubData.UserBadge.MapImage.Serialize(msField1, item);
                                var Icons_item_length = (uint)msField1.Length;
                                // The prefix is the varint byte count of this one icon, so a
                                // 130-byte icon gets the two bytes 0x82 0x01.
                                ProtocolParser.WriteUInt32(stream, Icons_item_length);
                                msField1.WriteTo(stream);
                            }
                        }
                        if (instance.Title == null)
                            throw new ProtocolBufferException("Title is required by the proto specification.");
                        // 18 is (2 << 3) | 2: field 2, length-delimited, holding the UTF-8 title.
                        stream.WriteByte(18);
                        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Title));
                        ProtocolParser.Stack.Push(msField1);
                    }
                    public static byte[] SerializeToBytes(User.FansClub.FansClubData.UserBadge instance)
                    {
                        using (var ms = new MemoryStream())
                        {
                            User.FansClub.FansClubData.UserBadge.Serialize(ms, instance);
                            return ms.ToArray();
                        }
                    }
                    /// <summary>
                    /// Prefixes the badge with its byte count. FansClubData.Serialize builds the
                    /// same framing itself with its scratch buffer instead of calling this method.
                    /// </summary>
                    public static void SerializeLengthDelimited(Stream stream, User.FansClub.FansClubData.UserBadge instance)
                    {
                        byte[] buffer = User.FansClub.FansClubData.UserBadge.SerializeToBytes(instance);
                        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                        stream.Write(buffer, 0, buffer.Length);
                    }

                    /// <summary>
                    /// One icon entry as a key/value pair: an integer key in field 1 and an Image
                    /// in field 2, the same layout protobuf uses for map entries.
                    /// </summary>
                    public class MapImage
                    {
                        /// <summary>
                        /// Sent as a varint and read back by narrowing the 64-bit value to 32 bits,
                        /// so a negative key written as ten bytes comes back as the same int.
                        /// </summary>
                        public int Key
                        {
                            get;
                            set;
                        }

                        public Image Value
                        {
                            get;
                            set;
                        }

                        /// <summary>
                        /// Unlike UserBadge, there is no list to prepare here; Value stays null
                        /// unless field 2 is read.
                        /// </summary>
                        public static User.FansClub.FansClubData.UserBadge.MapImage Deserialize(Stream stream)
                        {
                            User.FansClub.FansClubData.UserBadge.MapImage instance = new User.FansClub.FansClubData.UserBadge.MapImage();
                            User.FansClub.FansClubData.UserBadge.MapImage.Deserialize(stream, instance);
                            return instance;
                        }
                        public static User.FansClub.FansClubData.UserBadge.MapImage DeserializeLengthDelimited(Stream stream)
                        {
                            User.FansClub.FansClubData.UserBadge.MapImage instance = new User.FansClub.FansClubData.UserBadge.MapImage();
                            User.FansClub.FansClubData.UserBadge.MapImage.DeserializeLengthDelimited(stream, instance);
                            return instance;
                        }
                        public static User.FansClub.FansClubData.UserBadge.MapImage DeserializeLength(Stream stream, int length)
                        {
                            User.FansClub.FansClubData.UserBadge.MapImage instance = new User.FansClub.FansClubData.UserBadge.MapImage();
                            User.FansClub.FansClubData.UserBadge.MapImage.DeserializeLength(stream, length, instance);
                            return instance;
                        }
                        public static User.FansClub.FansClubData.UserBadge.MapImage Deserialize(byte[] buffer)
                        {
                            User.FansClub.FansClubData.UserBadge.MapImage instance = new User.FansClub.FansClubData.UserBadge.MapImage();
                            using (var ms = new MemoryStream(buffer))
                                User.FansClub.FansClubData.UserBadge.MapImage.Deserialize(ms, instance);
                            return instance;
                        }
                        public static User.FansClub.FansClubData.UserBadge.MapImage Deserialize(byte[] buffer, User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            using (var ms = new MemoryStream(buffer))
                                User.FansClub.FansClubData.UserBadge.MapImage.Deserialize(ms, instance);
                            return instance;
                        }
                        /// <summary>
                        /// Reads to end of stream. If field 2 appears more than once, the later
                        /// Image data is merged into the Image already held instead of replacing
                        /// it, following protobuf's rule for repeated embedded messages.
                        /// </summary>
                        public static User.FansClub.FansClubData.UserBadge.MapImage Deserialize(Stream stream, User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            while (true)
                            {
                                int keyByte = stream.ReadByte();
                                if (keyByte == -1)
                                    break;
                                switch (keyByte)
                                {
                                    default:
                                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                        switch (key.Field)
                                        {
                                            default:
                                                ProtocolParser.SkipKey(stream, key);
                                                break;
                                            case 0:
                                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                        }
                                        continue;
                                    case 8:

                                        // A key of 5 arrives as tag 0x08 followed by 0x05. The
                                        // 64-bit read is narrowed to int, keeping the low 32 bits.
                                        instance.Key = (int)ProtocolParser.ReadUInt64(stream);
                                        continue;
                                    case 18:
                                        // Reusing the existing Image lets a second occurrence of
                                        // the field add to or overwrite its fields instead of
                                        // discarding the first.
                                        if (instance.Value == null)
                                            instance.Value = Image.DeserializeLengthDelimited(stream);
                                        else
                                            Image.DeserializeLengthDelimited(stream, instance.Value);
                                        continue;
                                }
                            }

                            return instance;
                        }
                        /// <summary>
                        /// Bounded by the varint length read at the start. The limit, end-of-stream
                        /// and overrun rules match those of UserBadge's length-delimited reader.
                        /// </summary>
                        public static User.FansClub.FansClubData.UserBadge.MapImage DeserializeLengthDelimited(Stream stream, User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            long limit = ProtocolParser.ReadUInt32(stream);
                            limit += stream.Position;
                            while (true)
                            {
                                if (stream.Position >= limit)
                                {
                                    if (stream.Position == limit)
                                        break;
                                    else
                                        throw new ProtocolBufferException("Read past max limit");
                                }
                                int keyByte = stream.ReadByte();
                                if (keyByte == -1)
                                    throw new EndOfStreamException();
                                switch (keyByte)
                                {
                                    default:
                                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                        switch (key.Field)
                                        {
                                            default:
                                                ProtocolParser.SkipKey(stream, key);
                                                break;
                                            case 0:
                                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                        }
                                        continue;
                                    case 8:

                                        instance.Key = (int)ProtocolParser.ReadUInt64(stream);
                                        continue;
                                    case 18:
                                        if (instance.Value == null)
                                            instance.Value = Image.DeserializeLengthDelimited(stream);
                                        else
                                            Image.DeserializeLengthDelimited(stream, instance.Value);
                                        continue;
                                }
                            }

                            return instance;
                        }
                        /// <summary>
                        /// Bounded by a length passed in by the caller instead of one read from the
                        /// stream. Reading stops exactly at Position plus length.
                        /// </summary>
                        public static User.FansClub.FansClubData.UserBadge.MapImage DeserializeLength(Stream stream, int length, User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            long limit = stream.Position + length;
                            while (true)
                            {
                                if (stream.Position >= limit)
                                {
                                    if (stream.Position == limit)
                                        break;
                                    else
                                        throw new ProtocolBufferException("Read past max limit");
                                }
                                int keyByte = stream.ReadByte();
                                if (keyByte == -1)
                                    throw new EndOfStreamException();
                                switch (keyByte)
                                {
                                    default:
                                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                        switch (key.Field)
                                        {
                                            default:
                                                ProtocolParser.SkipKey(stream, key);
                                                break;
                                            case 0:
                                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                        }
                                        continue;
                                    case 8:

                                        instance.Key = (int)ProtocolParser.ReadUInt64(stream);
                                        continue;
                                    case 18:
                                        if (instance.Value == null)
                                            instance.Value = Image.DeserializeLengthDelimited(stream);
                                        else
                                            Image.DeserializeLengthDelimited(stream, instance.Value);
                                        continue;
                                }
                            }

                            return instance;
                        }
                        /// <summary>
                        /// Always writes the key, so a key of 0 still costs two bytes (0x08 0x00).
                        /// The Image is written only when Value is non-null, through the scratch
                        /// buffer so its length can go first.
                        /// </summary>
                        public static void Serialize(Stream stream, User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            var msField2 = ProtocolParser.Stack.Pop();
                            stream.WriteByte(8);
                            ProtocolParser.WriteUInt64(stream, (ulong)instance.Key);
                            if (instance.Value != null)
                            {
                                stream.WriteByte(18);
                                msField2.SetLength(0);
                                Image.Serialize(msField2, instance.Value);
                                var Value_length = (uint)msField2.Length;
                                // The prefix is a varint, so a 200-byte image takes two prefix
                                // bytes (0xC8 0x01).
                                ProtocolParser.WriteUInt32(stream, Value_length);
                                msField2.WriteTo(stream);
                            }
                            ProtocolParser.Stack.Push(msField2);
                        }
                        public static byte[] SerializeToBytes(User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            using (var ms = new MemoryStream())
                            {
                                User.FansClub.FansClubData.UserBadge.MapImage.Serialize(ms, instance);
                                return ms.ToArray();
                            }
                        }
                        /// <summary>
                        /// Frames the entry with its byte count, the same way UserBadge does.
                        /// </summary>
                        public static void SerializeLengthDelimited(Stream stream, User.FansClub.FansClubData.UserBadge.MapImage instance)
                        {
                            byte[] buffer = User.FansClub.FansClubData.UserBadge.MapImage.SerializeToBytes(instance);
                            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                            stream.Write(buffer, 0, buffer.Length);
                        }
                    }

                }

                /// <summary>
                /// Explicit numbers fix each member's integer value, so reordering the members does
                /// not change the value that stands for each one.
                /// </summary>
                public enum UserFansClubStatus
                {
                    /// <summary>
                    /// 没有加入粉丝团
                    /// </summary>
                    NotJoined = 0,
                    /// <summary>
                    /// 活跃
                    /// </summary>
                    Active = 1,
                    /// <summary>
                    /// 不活跃
                    /// </summary>
                    Inactive = 2,
                }

            }

            /// <summary>
            /// Pairs an integer key with a FansClubData as one map-style entry (key in field 1,
            /// value in field 2). This is the outermost message in the nesting handled here.
            /// </summary>
            public class MapFansClubData
            {
                public int Key
                {
                    get;
                    set;
                }

                public User.FansClub.FansClubData Value
                {
                    get;
                    set;
                }

                /// <summary>
                /// Each factory creates an empty entry and passes it to the instance-filling
                /// overload of the same shape.
                /// </summary>
                public static User.FansClub.MapFansClubData Deserialize(Stream stream)
                {
                    User.FansClub.MapFansClubData instance = new User.FansClub.MapFansClubData();
                    User.FansClub.MapFansClubData.Deserialize(stream, instance);
                    return instance;
                }
                public static User.FansClub.MapFansClubData DeserializeLengthDelimited(Stream stream)
                {
                    User.FansClub.MapFansClubData instance = new User.FansClub.MapFansClubData();
                    User.FansClub.MapFansClubData.DeserializeLengthDelimited(stream, instance);
                    return instance;
                }
                public static User.FansClub.MapFansClubData DeserializeLength(Stream stream, int length)
                {
                    User.FansClub.MapFansClubData instance = new User.FansClub.MapFansClubData();
                    User.FansClub.MapFansClubData.DeserializeLength(stream, length, instance);
                    return instance;
                }
                public static User.FansClub.MapFansClubData Deserialize(byte[] buffer)
                {
                    User.FansClub.MapFansClubData instance = new User.FansClub.MapFansClubData();
                    using (var ms = new MemoryStream(buffer))
                        User.FansClub.MapFansClubData.Deserialize(ms, instance);
                    return instance;
                }
                public static User.FansClub.MapFansClubData Deserialize(byte[] buffer, User.FansClub.MapFansClubData instance)
                {
                    using (var ms = new MemoryStream(buffer))
                        User.FansClub.MapFansClubData.Deserialize(ms, instance);
                    return instance;
                }
                /// <summary>
                /// Reads to end of stream. If field 2 appears more than once, it is merged into the
                /// FansClubData already held, through FansClubData's own length-delimited reader.
                /// </summary>
                public static User.FansClub.MapFansClubData Deserialize(Stream stream, User.FansClub.MapFansClubData instance)
                {
                    while (true)
                    {
                        int keyByte = stream.ReadByte();
                        if (keyByte == -1)
                            break;
                        switch (keyByte)
                        {
                            default:
                                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                switch (key.Field)
                                {
                                    default:
                                        ProtocolParser.SkipKey(stream, key);
                                        break;
                                    case 0:
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                }
                                continue;
                            case 8:

                                // Narrowed to int as in MapImage, so only the low 32 bits of the
                                // varint are kept.
                                instance.Key = (int)ProtocolParser.ReadUInt64(stream);
                                continue;
                            case 18:
                                if (instance.Value == null)
                                    instance.Value = User.FansClub.FansClubData.DeserializeLengthDelimited(stream);
                                else
                                    User.FansClub.FansClubData.DeserializeLengthDelimited(stream, instance.Value);
                                continue;
                        }
                    }

                    return instance;
                }
                /// <summary>
                /// Bounded variant. With a prefix of 0, the loop exits at once and the instance
                /// keeps whatever Key and Value it already had.
                /// </summary>
                public static User.FansClub.MapFansClubData DeserializeLengthDelimited(Stream stream, User.FansClub.MapFansClubData instance)
                {
                    long limit = ProtocolParser.ReadUInt32(stream);
                    limit += stream.Position;
                    while (true)
                    {
                        if (stream.Position >= limit)
                        {
                            if (stream.Position == limit)
                                break;
                            else
                                throw new ProtocolBufferException("Read past max limit");
                        }
                        int keyByte = stream.ReadByte();
                        if (keyByte == -1)
                            throw new EndOfStreamException();
                        switch (keyByte)
                        {
                            default:
                                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                switch (key.Field)
                                {
                                    default:
                                        ProtocolParser.SkipKey(stream, key);
                                        break;
                                    case 0:
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                }
                                continue;
                            case 8:

                                instance.Key = (int)ProtocolParser.ReadUInt64(stream);
                                continue;
                            case 18:
                                if (instance.Value == null)
                                    instance.Value = User.FansClub.FansClubData.DeserializeLengthDelimited(stream);
                                else
                                    User.FansClub.FansClubData.DeserializeLengthDelimited(stream, instance.Value);
                                continue;
                        }
                    }

                    return instance;
                }
                /// <summary>
                /// Caller-bounded variant for when the byte count is already known; reading stops
                /// exactly at Position plus length.
                /// </summary>
                public static User.FansClub.MapFansClubData DeserializeLength(Stream stream, int length, User.FansClub.MapFansClubData instance)
                {
                    long limit = stream.Position + length;
                    while (true)
                    {
                        if (stream.Position >= limit)
                        {
                            if (stream.Position == limit)
                                break;
                            else
                                throw new ProtocolBufferException("Read past max limit");
                        }
                        int keyByte = stream.ReadByte();
                        if (keyByte == -1)
                            throw new EndOfStreamException();
                        switch (keyByte)
                        {
                            default:
                                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                switch (key.Field)
                                {
                                    default:
                                        ProtocolParser.SkipKey(stream, key);
                                        break;
                                    case 0:
                                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                }
                                continue;
                            case 8:

                                instance.Key = (int)ProtocolParser.ReadUInt64(stream);
                                continue;
                            case 18:
                                if (instance.Value == null)
                                    instance.Value = User.FansClub.FansClubData.DeserializeLengthDelimited(stream);
                                else
                                    User.FansClub.FansClubData.DeserializeLengthDelimited(stream, instance.Value);
                                continue;
                        }
                    }

                    return instance;
                }
                /// <summary>
                /// Writes the key first, then the FansClubData framed with its length through the
                /// scratch buffer. FansClubData.Serialize pops a second buffer during this call, so
                /// the two encoders write to separate buffers.
                /// </summary>
                public static void Serialize(Stream stream, User.FansClub.MapFansClubData instance)
                {
                    var msField2 = ProtocolParser.Stack.Pop();
                    stream.WriteByte(8);
                    ProtocolParser.WriteUInt64(stream, (ulong)instance.Key);
                    if (instance.Value != null)
                    {
                        stream.WriteByte(18);
                        msField2.SetLength(0);
                        // If the club data lacks its Badge or ClubName, the exception comes from
                        // here, after the key and tag 18 are already on the stream.
                        User.FansClub.FansClubData.Serialize(msField2, instance.Value);
                        var Value_length = (uint)msField2.Length;
                        ProtocolParser.WriteUInt32(stream, Value_length);
                        msField2.WriteTo(stream);
                    }
                    ProtocolParser.Stack.Push(msField2);
                }
                /// <summary>
                /// Returns the unframed entry bytes; SerializeLengthDelimited below adds the varint
                /// length in front.
                /// </summary>
                public static byte[] SerializeToBytes(User.FansClub.MapFansClubData instance)
                {
                    using (var ms = new MemoryStream())
                    {
                        User.FansClub.MapFansClubData.Serialize(ms, instance);
                        return ms.ToArray();
                    }
                }
                public static void SerializeLengthDelimited(Stream stream, User.FansClub.MapFansClubData instance)
                {
                    byte[] buffer = User.FansClub.MapFansClubData.SerializeToBytes(instance);
                    ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                    stream.Write(buffer, 0, buffer.Length);
                }
            }

        }

        public partial class UserStats
        {
            /// <summary>
            /// UserStats holds plain 64-bit counters with no checks: each is 0 until set, and any
            /// value, including a negative one, is stored as given.
            /// </summary>
            public long DailyFanTicketCount
            {
                get;
                set;
            }

            public long DailyIncome
            {
                get;
                set;
            }

            public long DiamondConsumedCount
            {
                get;
                set;
            }

            public long DiamondCount
            {
                get;
                set;
            }

            public long FavoriteItemCount
            {
                get;
                set;
            }

            public long FollowerCount
            {
                get;
                set;
            }

            public long FollowingCount
            {
                get;
                set;
            }

            /// <summary>
            /// Numeric id. According to its summary, IdStr carries the same id as text, but nothing
            /// in this class keeps the two in step.
            /// </summary>
            public long Id
            {
                get;
                set;
            }

            /// <summary>
            /// id 的 string 格式
            /// </summary>
            public string IdStr
            {
                get;
                set;
            }

            public long ItemCount
            {
                get;
                set;
            }

            public long RecordCount
            {
                get;
                set;
            }

            public long TotalDuration
            {
                get;
                set;
            }

            public long TuwenItemCount
            {
                get;
                set;
            }

            /// <summary>
            /// Each factory creates an empty UserStats and hands it to the instance-filling
            /// overload of the same name, where the field parsing happens.
            /// </summary>
            public static User.UserStats Deserialize(Stream stream)
            {
                User.UserStats instance = new User.UserStats();
                User.UserStats.Deserialize(stream, instance);
                return instance;
            }
            public static User.UserStats DeserializeLengthDelimited(Stream stream)
            {
                User.UserStats instance = new User.UserStats();
                User.UserStats.DeserializeLengthDelimited(stream, instance);
                return instance;
            }
            public static User.UserStats DeserializeLength(Stream stream, int length)
            {
                User.UserStats instance = new User.UserStats();
                User.UserStats.DeserializeLength(stream, length, instance);
                return instance;
            }
            /// <summary>
            /// Parses the whole array as one message through a MemoryStream that is disposed before
            /// returning.
            /// </summary>
            public static User.UserStats Deserialize(byte[] buffer)
            {
                User.UserStats instance = new User.UserStats();
                using (var ms = new MemoryStream(buffer))
                    User.UserStats.Deserialize(ms, instance);
                return instance;
            }
            /// <summary>
            /// Fills the supplied instance from the array and returns that same object.
            /// </summary>
            public static User.UserStats Deserialize(byte[] buffer, User.UserStats instance)
            {
                using (var ms = new MemoryStream(buffer))
                    User.UserStats.Deserialize(ms, instance);
                return instance;
            }
        }

    }
}
