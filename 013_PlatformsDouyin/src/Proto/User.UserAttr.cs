using System;
using System.IO;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
    public partial class User
    {
        /// <summary>
        /// User field 32: the user's flags in the room. Inner fields 1 IsMuted, 2 IsAdmin, 3 IsSuperAdmin (varints).
        /// </summary>
        public class UserAttr
        {
            public bool IsMuted { get; set; }

            public bool IsAdmin { get; set; }

            public bool IsSuperAdmin { get; set; }

            public static UserAttr DeserializeLengthDelimited(Stream stream)
            {
                return DeserializeLengthDelimited(stream, new UserAttr());
            }

            public static UserAttr DeserializeLengthDelimited(Stream stream, UserAttr instance)
            {
                ReadFields(stream, ProtocolParser.ReadUInt32(stream) + stream.Position, key =>
                {
                    switch (key.Field)
                    {
                        case 1: instance.IsMuted = ProtocolParser.ReadBool(stream); return true;
                        case 2: instance.IsAdmin = ProtocolParser.ReadBool(stream); return true;
                        case 3: instance.IsSuperAdmin = ProtocolParser.ReadBool(stream); return true;
                    }
                    return false;
                });
                return instance;
            }

            public static void Serialize(Stream stream, UserAttr instance)
            {
                stream.WriteByte(8);
                ProtocolParser.WriteBool(stream, instance.IsMuted);
                stream.WriteByte(16);
                ProtocolParser.WriteBool(stream, instance.IsAdmin);
                stream.WriteByte(24);
                ProtocolParser.WriteBool(stream, instance.IsSuperAdmin);
            }
        }

        /// <summary>
        /// User field 33: the user's own room. Nothing reads its fields, so they are skipped.
        /// </summary>
        public class OwnRoom
        {
            public static OwnRoom DeserializeLengthDelimited(Stream stream)
            {
                return DeserializeLengthDelimited(stream, new OwnRoom());
            }

            public static OwnRoom DeserializeLengthDelimited(Stream stream, OwnRoom instance)
            {
                ReadFields(stream, ProtocolParser.ReadUInt32(stream) + stream.Position, key => false);
                return instance;
            }

            public static void Serialize(Stream stream, OwnRoom instance)
            {
            }
        }

        /// <summary>
        /// Reads field keys up to limit (null: to the end of the stream) and hands each to read;
        /// a field read does not take is skipped.
        /// </summary>
        static void ReadFields(Stream stream, long? limit, Func<Key, bool> read)
        {
            while (limit == null || stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    if (limit == null)
                        return;
                    throw new EndOfStreamException();
                }
                var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (!read(key))
                    ProtocolParser.SkipKey(stream, key);
            }
            if (stream.Position > limit)
                throw new ProtocolBufferException("Read past max limit");
        }
    }
}
