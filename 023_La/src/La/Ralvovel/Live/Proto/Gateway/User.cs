/*
 * Maps a user record of scalar, string, repeated-string and nested NoblemanExt fields to and from
 * the protocol buffers wire format. Deserialization first makes sure GuardArray exists, then feeds
 * each key to ReadField until the stream ends or a byte limit is reached. ReadField handles fields
 * 1 to 15 by comparing their one-byte keys, and it parses the two-byte keys of fields 16 to 24
 * with ReadKey. Serialize writes fields in ascending number order. It borrows a scratch
 * MemoryStream from ProtocolParser.Stack to measure the nested NoblemanExt before writing its
 * length prefix, and returns that stream to the pool at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
    public class User
    {
        public User() { }

        private int _uid;
        public int Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _gender;
        public int Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        private int _verified;
        public int Verified
        {
            get { return _verified; }
            set { _verified = value; }
        }
        private int _exp;
        public int Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _level;
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _authed;
        public int Authed
        {
            get { return _authed; }
            set { _authed = value; }
        }
        private int _status;
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _nickname;
        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private int _guard;
        public int Guard
        {
            get { return _guard; }
            set { _guard = value; }
        }
        private int _rider;
        public int Rider
        {
            get { return _rider; }
            set { _rider = value; }
        }
        private string _portrait;
        public string Portrait
        {
            get { return _portrait; }
            set { _portrait = value; }
        }

        /// <summary>
        /// Repeated field 12: each element is sent as its own tagged string. Reading appends, so
        /// deserializing twice into one instance accumulates entries.
        /// </summary>
        private global::System.Collections.Generic.List<string> _GuardArray;
        public global::System.Collections.Generic.List<string> GuardArray
        {
            get { return _GuardArray; }
            set { _GuardArray = value; }
        }

        private int _honor_owid;
        public int HonorOwid
        {
            get { return _honor_owid; }
            set { _honor_owid = value; }
        }
        private int _honor_level;
        public int HonorLevel
        {
            get { return _honor_level; }
            set { _honor_level = value; }
        }
        private string _honor_name;
        public string HonorName
        {
            get { return _honor_name; }
            set { _honor_name = value; }
        }
        private bool _honor_ow_is_gray;
        public bool HonorOwIsGray
        {
            get { return _honor_ow_is_gray; }
            set { _honor_ow_is_gray = value; }
        }
        private int _no;
        public int No
        {
            get { return _no; }
            set { _no = value; }
        }
        private int _no_type;
        public int NoType
        {
            get { return _no_type; }
            set { _no_type = value; }
        }
        /// <summary>
        /// Field 19, embedded as a length-delimited NoblemanExt; when it is null, Serialize leaves
        /// it out entirely.
        /// </summary>
        private NoblemanExt _nobleInfo = null;
        public NoblemanExt NobleInfo
        {
            get { return _nobleInfo; }
            set { _nobleInfo = value; }
        }
        private string _nick_color;
        public string NickColor
        {
            get { return _nick_color; }
            set { _nick_color = value; }
        }
        private int _cashBalance = default(int);
        public int CashBalance
        {
            get { return _cashBalance; }
            set { _cashBalance = value; }
        }
        private int _paymentMedal = default(int);
        public int PaymentMedal
        {
            get { return _paymentMedal; }
            set { _paymentMedal = value; }
        }
        private int _guardList = default(int);
        public int GuardList
        {
            get { return _guardList; }
            set { _guardList = value; }
        }

        public static User Deserialize(Stream stream)
        {
            User instance = new User();
            Deserialize(stream, instance);
            return instance;
        }

        public static User DeserializeLengthDelimited(Stream stream)
        {
            User instance = new User();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static User DeserializeLength(Stream stream, int length)
        {
            User instance = new User();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Wraps the array in a MemoryStream, so the whole array is read as one message.
        /// </summary>
        public static User Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new User());
        }

        public static User Deserialize(byte[] buffer, User instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                Deserialize(memoryStream, instance);
            }
            return instance;
        }

        /// <summary>
        /// The list is created first because ReadField's case for key 98 calls Add on it. A list
        /// that already exists is kept, and new entries are appended to it.
        /// </summary>
        public static User Deserialize(Stream stream, User instance)
        {
            if (instance.GuardArray == null)
                instance.GuardArray = new List<string>();
            int keyByte;
            while ((keyByte = stream.ReadByte()) != -1)
            {
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static User DeserializeLengthDelimited(Stream stream, User instance)
        {
            if (instance.GuardArray == null)
                instance.GuardArray = new List<string>();
            // Same arithmetic as in NoblemanExt: the prefix gives the byte count that follows it,
            // so the end limit is that count plus the position after the prefix.
            long limit = ProtocolParser.ReadUInt32(stream) + stream.Position;
            return ReadUntil(stream, limit, instance);
        }

        public static User DeserializeLength(Stream stream, int length, User instance)
        {
            if (instance.GuardArray == null)
                instance.GuardArray = new List<string>();
            return ReadUntil(stream, stream.Position + length, instance);
        }

        /// <summary>
        /// Stops at the byte limit; a field value that runs past it is reported as a
        /// ProtocolBufferException.
        /// </summary>
        private static User ReadUntil(Stream stream, long limit, User instance)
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

        private static void ReadField(Stream stream, int keyByte, User instance)
        {
            // Fields 1 to 15 fit their key in one byte. The keys 8 to 56, 72, 80, 104 and 112 are
            // varints (field × 8), while 66, 90, 98 and 122 carry wire type 2; for example, 66 = 8
            // × 8 + 2 is the Nickname string.
            switch (keyByte)
            {
                case 8:
                    instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 16:
                    instance.Gender = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 24:
                    instance.Verified = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 32:
                    instance.Exp = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 40:
                    instance.Level = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 48:
                    instance.Authed = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 56:
                    instance.Status = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 66:
                    instance.Nickname = ProtocolParser.ReadString(stream);
                    return;
                case 72:
                    instance.Guard = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 80:
                    instance.Rider = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 90:
                    instance.Portrait = ProtocolParser.ReadString(stream);
                    return;
                case 98:
                    // Each occurrence of key 98 adds one element rather than replacing the list.
                    instance.GuardArray.Add(ProtocolParser.ReadString(stream));
                    return;
                case 104:
                    instance.HonorOwid = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 112:
                    instance.HonorLevel = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 122:
                    instance.HonorName = ProtocolParser.ReadString(stream);
                    return;
            }

            // From field 16 on, field × 8 is at least 128, so the key is a two-byte varint.
            // ReadKey combines the first byte with the next one to give the field number and wire
            // type.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
                case 0:
                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                case 16:
                    // For field 16 the key bytes are 0x80 0x01, matching the 128 that Serialize
                    // writes; the value is read as a bool varint.
                    if (key.WireType == Wire.Varint)
                        instance.HonorOwIsGray = ProtocolParser.ReadBool(stream);
                    return;
                case 17:
                    if (key.WireType == Wire.Varint)
                        instance.No = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 18:
                    if (key.WireType == Wire.Varint)
                        instance.NoType = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 19:
                    if (key.WireType == Wire.LengthDelimited)
                    {
                        // A NobleInfo already on the instance is filled in place, so its fields
                        // absent from this occurrence keep their earlier values; otherwise a new
                        // one is created.
                        if (instance.NobleInfo == null)
                            instance.NobleInfo = NoblemanExt.DeserializeLengthDelimited(stream);
                        else
                            NoblemanExt.DeserializeLengthDelimited(stream, instance.NobleInfo);
                    }
                    return;
                case 20:
                    if (key.WireType == Wire.LengthDelimited)
                        instance.NickColor = ProtocolParser.ReadString(stream);
                    return;
                case 22:
                    if (key.WireType == Wire.Varint)
                        instance.CashBalance = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 23:
                    if (key.WireType == Wire.Varint)
                        instance.PaymentMedal = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 24:
                    if (key.WireType == Wire.Varint)
                        instance.GuardList = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                // Field 21 and any other number not listed are skipped according to their wire
                // type.
                default:
                    ProtocolParser.SkipKey(stream, key);
                    return;
            }
        }

        public static void Serialize(Stream stream, User instance)
        {
            // The pooled scratch stream is pushed back at the end of this method so later calls
            // can reuse it.
            MemoryStream scratch = ProtocolParser.Stack.Pop();
            // Integer fields are written even when zero, so every call produces at least these
            // keys.
            WriteInt(stream, 8, instance.Uid);
            WriteInt(stream, 16, instance.Gender);
            WriteInt(stream, 24, instance.Verified);
            WriteInt(stream, 32, instance.Exp);
            WriteInt(stream, 40, instance.Level);
            WriteInt(stream, 48, instance.Authed);
            WriteInt(stream, 56, instance.Status);
            WriteString(stream, 66, instance.Nickname);
            WriteInt(stream, 72, instance.Guard);
            WriteInt(stream, 80, instance.Rider);
            WriteString(stream, 90, instance.Portrait);
            // A null list writes nothing; otherwise there is one key-98 entry per element, in list
            // order.
            if (instance.GuardArray != null)
            {
                foreach (string item in instance.GuardArray)
                {
                    ProtocolParser.WriteUInt32(stream, 98);
                    ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(item));
                }
            }
            WriteInt(stream, 104, instance.HonorOwid);
            WriteInt(stream, 112, instance.HonorLevel);
            WriteString(stream, 122, instance.HonorName);
            // Keys from field 16 on are larger than 127 and are written as two-byte varints: 128
            // is field 16 as a varint, 136 is field 17, 154 is field 19 with wire type 2, and so
            // on up to 192 for field 24.
            ProtocolParser.WriteUInt32(stream, 128);
            ProtocolParser.WriteBool(stream, instance.HonorOwIsGray);
            WriteInt(stream, 136, instance.No);
            WriteInt(stream, 144, instance.NoType);
            if (instance.NobleInfo != null)
            {
                ProtocolParser.WriteUInt32(stream, 154);
                // Clears whatever the pooled stream held from an earlier use. The nested message
                // is written here first because its length prefix has to come before it.
                scratch.SetLength(0L);
                NoblemanExt.Serialize(scratch, instance.NobleInfo);
                ProtocolParser.WriteUInt32(stream, (uint)scratch.Length);
                scratch.WriteTo(stream);
            }
            WriteString(stream, 162, instance.NickColor);
            // 176 = 22 × 8; field 21 is never written here, and on reading it is skipped.
            WriteInt(stream, 176, instance.CashBalance);
            WriteInt(stream, 184, instance.PaymentMedal);
            WriteInt(stream, 192, instance.GuardList);
            ProtocolParser.Stack.Push(scratch);
        }

        /// <summary>
        /// Writes the key and then the value as an unsigned varint; a negative value takes the
        /// sign-extended ten-byte form.
        /// </summary>
        private static void WriteInt(Stream stream, uint tag, int value)
        {
            ProtocolParser.WriteUInt32(stream, tag);
            ProtocolParser.WriteUInt64(stream, (ulong)value);
        }

        /// <summary>
        /// A null string is left out entirely, so it reads back as null. An empty string is still
        /// written, as a key followed by a zero length.
        /// </summary>
        private static void WriteString(Stream stream, uint tag, string value)
        {
            if (value == null)
                return;
            ProtocolParser.WriteUInt32(stream, tag);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(value));
        }

        public static byte[] SerializeToBytes(User instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Builds the whole message in a separate array first, because its length must be known
        /// before the prefix is written.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, User instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
}
