/*
 * Converts a protocol buffer message with thirteen numbered fields between streams or byte arrays
 * and a plain property holder. It does the same for a nested six-field message used as field 13.
 * Each reader walks the input one key at a time and matches the raw key byte against the known
 * field-number and wire-type pairs. It stores each decoded value on the instance and hands every
 * other key to ProtocolParser to be skipped. The three reading modes differ only in where they
 * stop: at end of stream, after a varint length prefix read first, or after a length the caller
 * passes. Writing emits every field in field-number order and fills a pooled MemoryStream from
 * ProtocolParser.Stack with each nested message first, so its length can be written before its
 * bytes. Writing throws when a required reference field is null.
 */
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Platforms.Douyin.Proto
{
    /// <summary>
    /// Holds one decoded message; each property corresponds to exactly one wire field. Nothing is
    /// checked when a property is assigned. Only Serialize enforces that the reference-typed fields
    /// are non-null.
    /// </summary>
    public class MemberMessage
    {
        /// <summary>
        /// Field 1, key byte 10, which is (1 &lt;&lt; 3) | 2, a length-delimited nested message. A
        /// second occurrence in the input merges into the existing object instead of replacing it.
        /// Serialize throws if this is null.
        /// </summary>
        public Common Common
        {
            get;
            set;
        }

        /// <summary>
        /// Field 2, key byte 18, a length-delimited nested User. It merges on repeat like field 1
        /// and is required when writing.
        /// </summary>
        public User User
        {
            get;
            set;
        }

        /// <summary>
        /// Field 3, key byte 24, a varint. Reading casts the ulong to long and writing casts back,
        /// so the 64-bit pattern is kept and negative values round-trip in an unchecked context.
        /// For example, -1 is written as 18446744073709551615 and read back as -1.
        /// </summary>
        public long MemberCount
        {
            get;
            set;
        }

        /// <summary>
        /// Field 4, key byte 34. It has the same type as field 2 but is a separate object with its
        /// own merge on repeat. It is required when writing.
        /// </summary>
        public User Operator
        {
            get;
            set;
        }

        /// <summary>
        /// Field 5, key byte 40, a varint decoded with ProtocolParser.ReadBool and written with
        /// WriteBool.
        /// </summary>
        public bool IsSetToAdmin
        {
            get;
            set;
        }

        /// <summary>
        /// Field 6, key byte 48, a varint boolean handled the same way as field 5.
        /// </summary>
        public bool IsTopUser
        {
            get;
            set;
        }

        /// <summary>
        /// Field 7, key byte 56, a varint stored through the same ulong-to-long cast as field 3.
        /// </summary>
        public long RankScore
        {
            get;
            set;
        }

        /// <summary>
        /// Field 8, key byte 64, a varint with the same cast.
        /// </summary>
        public long TopUserNo
        {
            get;
            set;
        }

        /// <summary>
        /// Field 9, key byte 72, a varint with the same cast.
        /// </summary>
        public long EnterType
        {
            get;
            set;
        }

        /// <summary>
        /// Field 10, key byte 80, a varint with the same cast.
        /// </summary>
        public long Action
        {
            get;
            set;
        }

        /// <summary>
        /// Field 11, key byte 90, which is (11 &lt;&lt; 3) | 2, a length-delimited string. Writing
        /// converts it to UTF-8. Only null is rejected by Serialize, so an empty string is written
        /// like any other.
        /// </summary>
        public string ActionDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Field 12, key byte 96, a varint with the same 64-bit cast as field 3.
        /// </summary>
        public long UserId
        {
            get;
            set;
        }

        /// <summary>
        /// Field 13, key byte 106, which is (13 &lt;&lt; 3) | 2, a length-delimited EffectConfig.
        /// It is read through EffectConfig.DeserializeLengthDelimited and required when writing.
        /// </summary>
        public MemberMessage.EffectConfig EffectConfigField
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a new instance and reads until the stream ends. The stream must hold this one
        /// message and nothing after it, because any trailing bytes would be parsed as more fields.
        /// </summary>
        public static MemberMessage Deserialize(Stream stream)
        {
            MemberMessage result = new MemberMessage();
            MemberMessage.Deserialize(stream, result);
            return result;
        }

        /// <summary>
        /// Builds a new instance from a length-prefixed message. The prefix bounds the read, so the
        /// stream is left positioned at whatever follows; this lets several messages sit in one
        /// stream.
        /// </summary>
        public static MemberMessage DeserializeLengthDelimited(Stream stream)
        {
            MemberMessage result = new MemberMessage();
            MemberMessage.DeserializeLengthDelimited(stream, result);
            return result;
        }

        /// <summary>
        /// Builds a new instance from exactly length bytes starting at the current position. No
        /// prefix is read, so the caller must already know the size.
        /// </summary>
        public static MemberMessage DeserializeLength(Stream stream, int length)
        {
            MemberMessage result = new MemberMessage();
            MemberMessage.DeserializeLength(stream, length, result);
            return result;
        }

        /// <summary>
        /// Treats the whole array as one message by wrapping it in a MemoryStream and reading to
        /// its end. The stream is disposed once the fields are decoded.
        /// </summary>
        public static MemberMessage Deserialize(byte[] buffer)
        {
            MemberMessage result = new MemberMessage();
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                MemberMessage.Deserialize(ms, result);
            }
            return result;
        }

        /// <summary>
        /// Merges the array's fields into an existing instance. Fields absent from the buffer keep
        /// their current values, nested messages present in it are merged, and the same object is
        /// returned.
        /// </summary>
        public static MemberMessage Deserialize(byte[] buffer, MemberMessage instance)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                MemberMessage.Deserialize(ms, instance);
            }
            return instance;
        }

        /// <summary>
        /// Core reader for unbounded input: loops over keys until ReadByte reports end of stream.
        /// It assigns into the given instance, so calling it on a populated object merges rather
        /// than resets.
        /// </summary>
        public static MemberMessage Deserialize(Stream stream, MemberMessage instance)
        {
            while (true)
            {
                // Every field number here is below 16, so its whole key fits in one byte as (field
                // << 3) | wireType. Comparing the raw byte therefore selects the field without
                // decoding a varint key; for example, 24 is (3 << 3) | 0, field 3 as a varint.
                int keyByte = stream.ReadByte();
                switch (keyByte)
                {
                    // End of stream at a key boundary is the normal finish for this mode, unlike
                    // the bounded readers below, which throw in the same situation.
                    case -1:
                        return instance;
                    default:
                        // A match needs both the field number and the wire type. Field 3 arriving
                        // as length-delimited would carry key 26, fail every test in this chain
                        // and be skipped by the fallback instead of decoded.
                        if (keyByte != 10)
                        {
                            if (keyByte != 18)
                            {
                                if (keyByte != 24)
                                {
                                    if (keyByte != 34)
                                    {
                                        if (keyByte != 40)
                                        {
                                            if (keyByte != 48)
                                            {
                                                if (keyByte != 56)
                                                {
                                                    if (keyByte != 64)
                                                    {
                                                        if (keyByte != 72)
                                                        {
                                                            if (keyByte != 80)
                                                            {
                                                                if (keyByte != 90)
                                                                {
                                                                    if (keyByte != 96)
                                                                    {
                                                                        if (keyByte != 106)
                                                                        {
                                                                            // Fallback for any key byte not listed above.
                                                                            // ReadKey is given the byte already consumed along
                                                                            // with the stream, and SkipKey then passes over that
                                                                            // field's value, so unknown fields do not stop the
                                                                            // read.
                                                                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                                                            switch (key.Field)
                                                                            {
                                                                                // Field number 0 is invalid in protocol buffers. A
                                                                                // zero key byte, for example, decodes to field 0 and
                                                                                // ends the read with an exception instead of being
                                                                                // skipped.
                                                                                case 0u:
                                                                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                                                                default:
                                                                                    ProtocolParser.SkipKey(stream, key);
                                                                                    break;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The nested reader consumes its own length prefix
                                                                            // and exactly that many bytes, so after it returns
                                                                            // the stream sits on the next key of this message.
                                                                            if (instance.EffectConfigField == null)
                                                                            {
                                                                                instance.EffectConfigField = MemberMessage.EffectConfig.DeserializeLengthDelimited(stream);
                                                                            }
                                                                            else
                                                                            {
                                                                                MemberMessage.EffectConfig.DeserializeLengthDelimited(stream, instance.EffectConfigField);
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Scalars and strings are plain assignments, so when
                                                                        // a field appears twice the last value read wins.
                                                                        instance.UserId = (long)ProtocolParser.ReadUInt64(stream);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The string is decoded by ProtocolParser.ReadString
                                                                    // from the length-delimited value that follows key
                                                                    // 90.
                                                                    instance.ActionDescription = ProtocolParser.ReadString(stream);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                instance.Action = (long)ProtocolParser.ReadUInt64(stream);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            instance.EnterType = (long)ProtocolParser.ReadUInt64(stream);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        instance.TopUserNo = (long)ProtocolParser.ReadUInt64(stream);
                                                    }
                                                }
                                                else
                                                {
                                                    // Same ulong-to-long reinterpretation as
                                                    // MemberCount, so a value written from a negative
                                                    // long comes back negative.
                                                    instance.RankScore = (long)ProtocolParser.ReadUInt64(stream);
                                                }
                                            }
                                            else
                                            {
                                                instance.IsTopUser = ProtocolParser.ReadBool(stream);
                                            }
                                        }
                                        else
                                        {
                                            // A boolean field is a varint on the wire, which is
                                            // why its key byte, 40, has wire type 0.
                                            instance.IsSetToAdmin = ProtocolParser.ReadBool(stream);
                                        }
                                    }
                                    else
                                    {
                                        // When Operator already holds an object, for example one
                                        // passed in by a caller, the new bytes are merged into it
                                        // rather than replacing it.
                                        if (instance.Operator == null)
                                        {
                                            instance.Operator = User.DeserializeLengthDelimited(stream);
                                        }
                                        else
                                        {
                                            User.DeserializeLengthDelimited(stream, instance.Operator);
                                        }
                                    }
                                }
                                else
                                {
                                    // MemberCount is stored as the raw 64-bit pattern, with no
                                    // range check on the decoded value.
                                    instance.MemberCount = (long)ProtocolParser.ReadUInt64(stream);
                                }
                            }
                            else
                            {
                                if (instance.User == null)
                                {
                                    instance.User = User.DeserializeLengthDelimited(stream);
                                }
                                else
                                {
                                    User.DeserializeLengthDelimited(stream, instance.User);
                                }
                            }
                        }
                        else
                        {
                            // In this branch, continue and the break further down both lead back
                            // to the top of the while loop. The break only leaves the switch, so
                            // neither path ends the read.
                            if (instance.Common == null)
                            {
                                instance.Common = Common.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            Common.DeserializeLengthDelimited(stream, instance.Common);
                            continue;
                        }

                        // Leaves the switch, not the loop. Only the end-of-stream case returns
                        // from the method.
                        break;
                }
            }
        }

        /// <summary>
        /// Bounded reader: reads a varint length, then decodes fields until that many bytes are
        /// used. This is the form nested messages are read in by the readers in this file.
        /// </summary>
        public static MemberMessage DeserializeLengthDelimited(Stream stream, MemberMessage instance)
        {
            // The prefix is read first and widened to long, so adding the stream position cannot
            // overflow. For example, a prefix of 20 read when Position becomes 100 gives limit
            // 120.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            // A zero prefix makes limit equal the current position, so the loop never runs and the
            // instance is returned unchanged. The stream must support Position here.
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of input before the declared length is reached means the data was
                // truncated. This mode reports it as an exception instead of returning a partly
                // filled instance.
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    default:
                        if (keyByte != 10)
                        {
                            if (keyByte != 18)
                            {
                                if (keyByte != 24)
                                {
                                    if (keyByte != 34)
                                    {
                                        if (keyByte != 40)
                                        {
                                            if (keyByte != 48)
                                            {
                                                if (keyByte != 56)
                                                {
                                                    if (keyByte != 64)
                                                    {
                                                        if (keyByte != 72)
                                                        {
                                                            if (keyByte != 80)
                                                            {
                                                                if (keyByte != 90)
                                                                {
                                                                    if (keyByte != 96)
                                                                    {
                                                                        if (keyByte != 106)
                                                                        {
                                                                            // Skipped fields still move Position forward, so
                                                                            // they count toward the limit like known ones.
                                                                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                                                            switch (key.Field)
                                                                            {
                                                                                case 0u:
                                                                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                                                                default:
                                                                                    ProtocolParser.SkipKey(stream, key);
                                                                                    break;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The nested config carries its own prefix and limit
                                                                            // check, which run inside this message's limit. An
                                                                            // inner length larger than what remains of the outer
                                                                            // message makes the outer check fail afterwards.
                                                                            if (instance.EffectConfigField == null)
                                                                            {
                                                                                instance.EffectConfigField = MemberMessage.EffectConfig.DeserializeLengthDelimited(stream);
                                                                            }
                                                                            else
                                                                            {
                                                                                MemberMessage.EffectConfig.DeserializeLengthDelimited(stream, instance.EffectConfigField);
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Same varint reading as in the unbounded reader;
                                                                        // only the stopping rule differs between the two
                                                                        // methods.
                                                                        instance.UserId = (long)ProtocolParser.ReadUInt64(stream);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    instance.ActionDescription = ProtocolParser.ReadString(stream);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                instance.Action = (long)ProtocolParser.ReadUInt64(stream);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            instance.EnterType = (long)ProtocolParser.ReadUInt64(stream);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        instance.TopUserNo = (long)ProtocolParser.ReadUInt64(stream);
                                                    }
                                                }
                                                else
                                                {
                                                    instance.RankScore = (long)ProtocolParser.ReadUInt64(stream);
                                                }
                                            }
                                            else
                                            {
                                                instance.IsTopUser = ProtocolParser.ReadBool(stream);
                                            }
                                        }
                                        else
                                        {
                                            instance.IsSetToAdmin = ProtocolParser.ReadBool(stream);
                                        }
                                    }
                                    else
                                    {
                                        if (instance.Operator == null)
                                        {
                                            // A first occurrence creates the object; later ones in
                                            // the same message merge into it.
                                            instance.Operator = User.DeserializeLengthDelimited(stream);
                                        }
                                        else
                                        {
                                            User.DeserializeLengthDelimited(stream, instance.Operator);
                                        }
                                    }
                                }
                                else
                                {
                                    instance.MemberCount = (long)ProtocolParser.ReadUInt64(stream);
                                }
                            }
                            else
                            {
                                if (instance.User == null)
                                {
                                    instance.User = User.DeserializeLengthDelimited(stream);
                                }
                                else
                                {
                                    User.DeserializeLengthDelimited(stream, instance.User);
                                }
                            }
                        }
                        else
                        {
                            // Field 1 is handled here exactly as in Deserialize; continue returns
                            // to the limit test at the loop head.
                            if (instance.Common == null)
                            {
                                instance.Common = Common.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            Common.DeserializeLengthDelimited(stream, instance.Common);
                            continue;
                        }

                        break;
                }
            }
            // A field whose data runs past the declared end leaves Position beyond limit. The loop
            // stops there, and the overrun is reported here instead of being accepted.
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            // Returns the instance it was given, not a copy, so callers may ignore the return
            // value.
            return instance;
        }

        /// <summary>
        /// Same as DeserializeLengthDelimited, except the byte count comes from the caller and no
        /// prefix is read from the stream.
        /// </summary>
        public static MemberMessage DeserializeLength(Stream stream, int length, MemberMessage instance)
        {
            // An absolute end offset. With length 0 the loop is skipped; with a negative length
            // the limit falls below Position, the loop is skipped, and the check after it throws.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    // A stream ending before length bytes are consumed throws, as in the prefixed
                    // reader.
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    default:
                        if (keyByte != 10)
                        {
                            if (keyByte != 18)
                            {
                                if (keyByte != 24)
                                {
                                    if (keyByte != 34)
                                    {
                                        if (keyByte != 40)
                                        {
                                            if (keyByte != 48)
                                            {
                                                if (keyByte != 56)
                                                {
                                                    if (keyByte != 64)
                                                    {
                                                        if (keyByte != 72)
                                                        {
                                                            if (keyByte != 80)
                                                            {
                                                                if (keyByte != 90)
                                                                {
                                                                    if (keyByte != 96)
                                                                    {
                                                                        if (keyByte != 106)
                                                                        {
                                                                            // Unknown keys are skipped within the caller-given
                                                                            // length just as within a prefixed length.
                                                                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                                                            switch (key.Field)
                                                                            {
                                                                                case 0u:
                                                                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                                                                default:
                                                                                    ProtocolParser.SkipKey(stream, key);
                                                                                    break;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The nested config is still read with its own
                                                                            // prefix, even though this message's own size came
                                                                            // from the caller.
                                                                            if (instance.EffectConfigField == null)
                                                                            {
                                                                                instance.EffectConfigField = MemberMessage.EffectConfig.DeserializeLengthDelimited(stream);
                                                                            }
                                                                            else
                                                                            {
                                                                                MemberMessage.EffectConfig.DeserializeLengthDelimited(stream, instance.EffectConfigField);
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        instance.UserId = (long)ProtocolParser.ReadUInt64(stream);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    instance.ActionDescription = ProtocolParser.ReadString(stream);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                instance.Action = (long)ProtocolParser.ReadUInt64(stream);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            instance.EnterType = (long)ProtocolParser.ReadUInt64(stream);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        instance.TopUserNo = (long)ProtocolParser.ReadUInt64(stream);
                                                    }
                                                }
                                                else
                                                {
                                                    instance.RankScore = (long)ProtocolParser.ReadUInt64(stream);
                                                }
                                            }
                                            else
                                            {
                                                instance.IsTopUser = ProtocolParser.ReadBool(stream);
                                            }
                                        }
                                        else
                                        {
                                            instance.IsSetToAdmin = ProtocolParser.ReadBool(stream);
                                        }
                                    }
                                    else
                                    {
                                        if (instance.Operator == null)
                                        {
                                            instance.Operator = User.DeserializeLengthDelimited(stream);
                                        }
                                        else
                                        {
                                            User.DeserializeLengthDelimited(stream, instance.Operator);
                                        }
                                    }
                                }
                                else
                                {
                                    instance.MemberCount = (long)ProtocolParser.ReadUInt64(stream);
                                }
                            }
                            else
                            {
                                if (instance.User == null)
                                {
                                    instance.User = User.DeserializeLengthDelimited(stream);
                                }
                                else
                                {
                                    User.DeserializeLengthDelimited(stream, instance.User);
                                }
                            }
                        }
                        else
                        {
                            if (instance.Common == null)
                            {
                                instance.Common = Common.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            Common.DeserializeLengthDelimited(stream, instance.Common);
                            continue;
                        }

                        break;
                }
            }
            // Also rejects a negative length, since Position can then never equal limit.
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Writes fields 1 to 13 in ascending order. Every scalar is written even when it is zero
        /// or false, so no field is ever left out. Each required reference is checked just before
        /// its key, so a throw leaves the earlier fields already written to stream.
        /// </summary>
        public static void Serialize(Stream stream, MemberMessage instance)
        {
            // Takes a scratch MemoryStream from the shared pool. It is reused for every nested
            // message in this call and returned only at the end.
            MemoryStream buffer = ProtocolParser.Stack.Pop();
            if (instance.Common == null)
            {
                throw new ProtocolBufferException("Common is required by the proto specification.");
            }
            // The key goes out first. The nested message is then written into the scratch buffer
            // so its size is known before the length prefix and the copied bytes follow.
            stream.WriteByte(10);
            // Clears the reused buffer. Without this, bytes from the previous nested message would
            // be counted in the length and copied again.
            buffer.SetLength(0L);
            Common.Serialize(buffer, instance.Common);
            // The buffer length is a long and is cast to uint for the varint length prefix.
            uint length = (uint)buffer.Length;
            ProtocolParser.WriteUInt32(stream, length);
            // Copies the buffer's entire contents to the output, regardless of the buffer's
            // current position.
            buffer.WriteTo(stream);
            if (instance.User == null)
            {
                throw new ProtocolBufferException("User is required by the proto specification.");
            }
            stream.WriteByte(18);
            buffer.SetLength(0L);
            User.Serialize(buffer, instance.User);
            uint length2 = (uint)buffer.Length;
            ProtocolParser.WriteUInt32(stream, length2);
            buffer.WriteTo(stream);
            // Field 3 is written as the ulong reinterpretation of the long, which mirrors the cast
            // used when reading.
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.MemberCount);
            if (instance.Operator == null)
            {
                throw new ProtocolBufferException("Operator is required by the proto specification.");
            }
            stream.WriteByte(34);
            buffer.SetLength(0L);
            User.Serialize(buffer, instance.Operator);
            uint length3 = (uint)buffer.Length;
            ProtocolParser.WriteUInt32(stream, length3);
            buffer.WriteTo(stream);
            stream.WriteByte(40);
            // Booleans go out through WriteBool after their varint key byte.
            ProtocolParser.WriteBool(stream, instance.IsSetToAdmin);
            stream.WriteByte(48);
            ProtocolParser.WriteBool(stream, instance.IsTopUser);
            stream.WriteByte(56);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.RankScore);
            stream.WriteByte(64);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.TopUserNo);
            stream.WriteByte(72);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.EnterType);
            stream.WriteByte(80);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Action);
            if (instance.ActionDescription == null)
            {
                throw new ProtocolBufferException("ActionDescription is required by the proto specification.");
            }
            stream.WriteByte(90);
            // The string is converted to UTF-8 first, so what goes out is its byte count, not its
            // char count: "é" is one char but two bytes.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.ActionDescription));
            stream.WriteByte(96);
            // UserId, field 12, uses the same ulong cast as the other long fields.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.UserId);
            if (instance.EffectConfigField == null)
            {
                throw new ProtocolBufferException("EffectConfigField is required by the proto specification.");
            }
            stream.WriteByte(106);
            buffer.SetLength(0L);
            // EffectConfig.Serialize pops its own scratch buffer, so this method's buffer is not
            // touched while the nested call writes into it.
            MemberMessage.EffectConfig.Serialize(buffer, instance.EffectConfigField);
            uint length4 = (uint)buffer.Length;
            ProtocolParser.WriteUInt32(stream, length4);
            buffer.WriteTo(stream);
            // The buffer is returned to the pool only after its last use for field 13.
            ProtocolParser.Stack.Push(buffer);
        }

        /// <summary>
        /// Serializes into a private MemoryStream and returns a copy of its bytes from ToArray. If
        /// Serialize throws, the exception propagates and no array is produced.
        /// </summary>
        public static byte[] SerializeToBytes(MemberMessage instance)
        {
            byte[] result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                MemberMessage.Serialize(memoryStream, instance);
                // ToArray is called inside the using block, before the stream is disposed.
                result = memoryStream.ToArray();
            }
            return result;
        }

        /// <summary>
        /// Writes a length prefix followed by the message, the shape DeserializeLengthDelimited
        /// expects. The body is built as an array first because its size must be written before it;
        /// a 57-byte body, for example, gets a prefix of 57 and then the 57 bytes.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, MemberMessage instance)
        {
            byte[] buffer = MemberMessage.SerializeToBytes(instance);
            // The array length is written as a uint varint, matching the ReadUInt32 call in the
            // prefixed reader.
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Nested message carried in field 13 of the outer type. It uses the same reading and
        /// writing scheme with six fields numbered 1 to 6, so its key bytes differ from the outer
        /// ones for the same field numbers.
        /// </summary>
        public class EffectConfig
        {
            /// <summary>
            /// Field 1, key byte 8, which is (1 &lt;&lt; 3) | 0, a varint stored through the
            /// ulong-to-long cast.
            /// </summary>
            public long Type
            {
                get;
                set;
            }

            /// <summary>
            /// Field 2, key byte 18, a length-delimited Image that merges on repeat. It is required
            /// when writing.
            /// </summary>
            public Image Icon
            {
                get;
                set;
            }

            /// <summary>
            /// Field 3, key byte 24, a varint with the same 64-bit cast.
            /// </summary>
            public long AvatarPos
            {
                get;
                set;
            }

            /// <summary>
            /// Field 4, key byte 34, a length-delimited nested message. The property shares its
            /// name with its type; in calls such as Text.Serialize, C# resolves the name to the
            /// type.
            /// </summary>
            public Text Text
            {
                get;
                set;
            }

            /// <summary>
            /// Field 5, key byte 42, which is (5 &lt;&lt; 3) | 2, a second Image that is
            /// independent of Icon and also required.
            /// </summary>
            public Image TextIcon
            {
                get;
                set;
            }

            /// <summary>
            /// Field 6, key byte 48. Reading keeps only the low 32 bits of the decoded ulong in an
            /// unchecked context, so 4294967297 reads as 1. Writing sign-extends, so -1 round-trips
            /// as -1.
            /// </summary>
            public int StayTime
            {
                get;
                set;
            }

            /// <summary>
            /// New instance read to end of stream; the stream must contain only this config.
            /// </summary>
            public static MemberMessage.EffectConfig Deserialize(Stream stream)
            {
                MemberMessage.EffectConfig result = new MemberMessage.EffectConfig();
                MemberMessage.EffectConfig.Deserialize(stream, result);
                return result;
            }

            /// <summary>
            /// New instance read from a length-prefixed block. This is the entry point the outer
            /// message's readers call at key 106.
            /// </summary>
            public static MemberMessage.EffectConfig DeserializeLengthDelimited(Stream stream)
            {
                MemberMessage.EffectConfig result = new MemberMessage.EffectConfig();
                MemberMessage.EffectConfig.DeserializeLengthDelimited(stream, result);
                return result;
            }

            /// <summary>
            /// New instance read from exactly length bytes, with no prefix consumed.
            /// </summary>
            public static MemberMessage.EffectConfig DeserializeLength(Stream stream, int length)
            {
                MemberMessage.EffectConfig result = new MemberMessage.EffectConfig();
                MemberMessage.EffectConfig.DeserializeLength(stream, length, result);
                return result;
            }

            /// <summary>
            /// Wraps the whole array in a MemoryStream and reads it as one unprefixed config.
            /// </summary>
            public static MemberMessage.EffectConfig Deserialize(byte[] buffer)
            {
                MemberMessage.EffectConfig result = new MemberMessage.EffectConfig();
                using (MemoryStream ms = new MemoryStream(buffer))
                {
                    MemberMessage.EffectConfig.Deserialize(ms, result);
                }
                return result;
            }

            /// <summary>
            /// Merges the array's fields into the given config and returns that same object.
            /// </summary>
            public static MemberMessage.EffectConfig Deserialize(byte[] buffer, MemberMessage.EffectConfig instance)
            {
                using (MemoryStream ms = new MemoryStream(buffer))
                {
                    MemberMessage.EffectConfig.Deserialize(ms, instance);
                }
                return instance;
            }

            /// <summary>
            /// Unbounded reader for the config: loops until ReadByte reports end of stream, merging
            /// into the given instance.
            /// </summary>
            public static MemberMessage.EffectConfig Deserialize(Stream stream, MemberMessage.EffectConfig instance)
            {
                while (true)
                {
                    int keyByte = stream.ReadByte();
                    switch (keyByte)
                    {
                        case -1:
                            return instance;
                        default:
                            // Here 8 is field 1 as a varint, whereas in the outer message field 1
                            // arrives as 10, length-delimited. Each type's chain must use its own
                            // field layout.
                            if (keyByte != 8)
                            {
                                if (keyByte != 18)
                                {
                                    if (keyByte != 24)
                                    {
                                        if (keyByte != 34)
                                        {
                                            if (keyByte != 42)
                                            {
                                                if (keyByte != 48)
                                                {
                                                    // Unknown keys are decoded by ReadKey and passed
                                                    // over by SkipKey, as in the outer reader.
                                                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                                    switch (key.Field)
                                                    {
                                                        // Field number 0 cannot be valid, so the read ends
                                                        // with an exception instead of a skip.
                                                        case 0u:
                                                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                                        default:
                                                            ProtocolParser.SkipKey(stream, key);
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    // The cast keeps only the low 32 bits of the varint,
                                                    // as described on StayTime.
                                                    instance.StayTime = (int)ProtocolParser.ReadUInt64(stream);
                                                }
                                            }
                                            else
                                            {
                                                // TextIcon and Icon are separate objects; each
                                                // merges only with its own earlier occurrence.
                                                if (instance.TextIcon == null)
                                                {
                                                    instance.TextIcon = Image.DeserializeLengthDelimited(stream);
                                                }
                                                else
                                                {
                                                    Image.DeserializeLengthDelimited(stream, instance.TextIcon);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (instance.Text == null)
                                            {
                                                // The first occurrence of field 4 creates the nested
                                                // object, and later ones in the same input merge
                                                // into it.
                                                instance.Text = Text.DeserializeLengthDelimited(stream);
                                            }
                                            else
                                            {
                                                Text.DeserializeLengthDelimited(stream, instance.Text);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // AvatarPos uses the same ulong-to-long reinterpretation
                                        // as the outer long fields.
                                        instance.AvatarPos = (long)ProtocolParser.ReadUInt64(stream);
                                    }
                                }
                                else
                                {
                                    if (instance.Icon == null)
                                    {
                                        instance.Icon = Image.DeserializeLengthDelimited(stream);
                                    }
                                    else
                                    {
                                        Image.DeserializeLengthDelimited(stream, instance.Icon);
                                    }
                                }
                            }
                            else
                            {
                                // Field 1 is a varint; the last occurrence read wins.
                                instance.Type = (long)ProtocolParser.ReadUInt64(stream);
                            }

                            // Leaves the switch only; the loop continues to the next key.
                            break;
                    }
                }
            }

            /// <summary>
            /// Bounded reader for the config. It reads its own prefix and stops at that limit,
            /// which leaves the outer message's loop positioned at its next key.
            /// </summary>
            public static MemberMessage.EffectConfig DeserializeLengthDelimited(Stream stream, MemberMessage.EffectConfig instance)
            {
                // The prefix is widened to long before Position is added. For example, a prefix of
                // 12 read when Position becomes 40 gives limit 52.
                long limit = ProtocolParser.ReadUInt32(stream);
                limit += stream.Position;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // A stream that ends before the declared length is reached throws instead of
                    // yielding a partial config.
                    if (keyByte == -1)
                    {
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        default:
                            if (keyByte != 8)
                            {
                                if (keyByte != 18)
                                {
                                    if (keyByte != 24)
                                    {
                                        if (keyByte != 34)
                                        {
                                            if (keyByte != 42)
                                            {
                                                if (keyByte != 48)
                                                {
                                                    // A skipped field moves Position forward and so
                                                    // counts toward the limit.
                                                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                                    switch (key.Field)
                                                    {
                                                        case 0u:
                                                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                                        default:
                                                            ProtocolParser.SkipKey(stream, key);
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    // The same 32-bit truncation as in the unbounded
                                                    // reader.
                                                    instance.StayTime = (int)ProtocolParser.ReadUInt64(stream);
                                                }
                                            }
                                            else
                                            {
                                                if (instance.TextIcon == null)
                                                {
                                                    instance.TextIcon = Image.DeserializeLengthDelimited(stream);
                                                }
                                                else
                                                {
                                                    Image.DeserializeLengthDelimited(stream, instance.TextIcon);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (instance.Text == null)
                                            {
                                                // The nested Text message has its own length prefix
                                                // inside this config's bounds.
                                                instance.Text = Text.DeserializeLengthDelimited(stream);
                                            }
                                            else
                                            {
                                                Text.DeserializeLengthDelimited(stream, instance.Text);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        instance.AvatarPos = (long)ProtocolParser.ReadUInt64(stream);
                                    }
                                }
                                else
                                {
                                    if (instance.Icon == null)
                                    {
                                        instance.Icon = Image.DeserializeLengthDelimited(stream);
                                    }
                                    else
                                    {
                                        Image.DeserializeLengthDelimited(stream, instance.Icon);
                                    }
                                }
                            }
                            else
                            {
                                // Field 1 is read as a varint inside the bounded loop.
                                instance.Type = (long)ProtocolParser.ReadUInt64(stream);
                            }

                            break;
                    }
                }
                // A field that ran past the declared end leaves Position beyond limit, and that is
                // reported here.
                if (stream.Position != limit)
                {
                    throw new ProtocolBufferException("Read past max limit");
                }
                // Returns the instance it was given.
                return instance;
            }

            /// <summary>
            /// Reads exactly length bytes supplied by the caller, with no prefix. A negative length
            /// skips the loop and fails the final check.
            /// </summary>
            public static MemberMessage.EffectConfig DeserializeLength(Stream stream, int length, MemberMessage.EffectConfig instance)
            {
                // The end offset is absolute, computed from the current position plus the caller's
                // length.
                long limit = stream.Position + length;
                while (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Input that ends early throws, as in the prefixed reader.
                    if (keyByte == -1)
                    {
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        default:
                            if (keyByte != 8)
                            {
                                if (keyByte != 18)
                                {
                                    if (keyByte != 24)
                                    {
                                        if (keyByte != 34)
                                        {
                                            if (keyByte != 42)
                                            {
                                                if (keyByte != 48)
                                                {
                                                    // Unknown keys are skipped within the caller-given
                                                    // length.
                                                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                                    switch (key.Field)
                                                    {
                                                        case 0u:
                                                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                                        default:
                                                            ProtocolParser.SkipKey(stream, key);
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    // StayTime is truncated to 32 bits here as well.
                                                    instance.StayTime = (int)ProtocolParser.ReadUInt64(stream);
                                                }
                                            }
                                            else
                                            {
                                                if (instance.TextIcon == null)
                                                {
                                                    instance.TextIcon = Image.DeserializeLengthDelimited(stream);
                                                }
                                                else
                                                {
                                                    Image.DeserializeLengthDelimited(stream, instance.TextIcon);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (instance.Text == null)
                                            {
                                                instance.Text = Text.DeserializeLengthDelimited(stream);
                                            }
                                            else
                                            {
                                                Text.DeserializeLengthDelimited(stream, instance.Text);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        instance.AvatarPos = (long)ProtocolParser.ReadUInt64(stream);
                                    }
                                }
                                else
                                {
                                    if (instance.Icon == null)
                                    {
                                        instance.Icon = Image.DeserializeLengthDelimited(stream);
                                    }
                                    else
                                    {
                                        Image.DeserializeLengthDelimited(stream, instance.Icon);
                                    }
                                }
                            }
                            else
                            {
                                instance.Type = (long)ProtocolParser.ReadUInt64(stream);
                            }

                            break;
                    }
                }
                // Catches a nested field or skipped value that ran past the caller's length, and
                // the negative-length case.
                if (stream.Position != limit)
                {
                    throw new ProtocolBufferException("Read past max limit");
                }
                return instance;
            }

            /// <summary>
            /// Writes fields 1 to 6 in order, each scalar always included. Icon, Text and TextIcon
            /// are checked as each is reached, so a throw leaves earlier fields already written.
            /// </summary>
            public static void Serialize(Stream stream, MemberMessage.EffectConfig instance)
            {
                // Takes its own pooled scratch buffer, separate from the one held by the outer
                // message's Serialize while it calls this method.
                MemoryStream buffer = ProtocolParser.Stack.Pop();
                // Key 8 followed by Type as a ulong varint.
                stream.WriteByte(8);
                ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
                if (instance.Icon == null)
                {
                    throw new ProtocolBufferException("Icon is required by the proto specification.");
                }
                stream.WriteByte(18);
                // Clears the buffer before the Icon is written into it; it is cleared again before
                // each later nested message.
                buffer.SetLength(0L);
                Image.Serialize(buffer, instance.Icon);
                // The measured Icon size becomes the uint length prefix written before its bytes.
                uint length = (uint)buffer.Length;
                ProtocolParser.WriteUInt32(stream, length);
                buffer.WriteTo(stream);
                stream.WriteByte(24);
                ProtocolParser.WriteUInt64(stream, (ulong)instance.AvatarPos);
                if (instance.Text == null)
                {
                    throw new ProtocolBufferException("Text is required by the proto specification.");
                }
                stream.WriteByte(34);
                // Resets the buffer so Text's bytes are not appended after Icon's.
                buffer.SetLength(0L);
                Text.Serialize(buffer, instance.Text);
                uint length2 = (uint)buffer.Length;
                ProtocolParser.WriteUInt32(stream, length2);
                buffer.WriteTo(stream);
                if (instance.TextIcon == null)
                {
                    throw new ProtocolBufferException("TextIcon is required by the proto specification.");
                }
                stream.WriteByte(42);
                // Resets the buffer again before TextIcon, the third nested use in this call.
                buffer.SetLength(0L);
                Image.Serialize(buffer, instance.TextIcon);
                uint length3 = (uint)buffer.Length;
                ProtocolParser.WriteUInt32(stream, length3);
                buffer.WriteTo(stream);
                stream.WriteByte(48);
                // Converting the int to ulong sign-extends it, so -1 goes out as
                // 18446744073709551615, and the 32-bit truncation on reading turns it back into
                // -1.
                ProtocolParser.WriteUInt64(stream, (ulong)instance.StayTime);
                // The buffer goes back to the pool after TextIcon, its last use.
                ProtocolParser.Stack.Push(buffer);
            }

            /// <summary>
            /// Serializes into a fresh MemoryStream and returns its bytes. If a required field is
            /// null, the exception propagates and no array is returned.
            /// </summary>
            public static byte[] SerializeToBytes(MemberMessage.EffectConfig instance)
            {
                byte[] result;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    MemberMessage.EffectConfig.Serialize(memoryStream, instance);
                    result = memoryStream.ToArray();
                }
                return result;
            }

            /// <summary>
            /// Writes the config's byte count and then its bytes, the layout its
            /// DeserializeLengthDelimited reads back.
            /// </summary>
            public static void SerializeLengthDelimited(Stream stream, MemberMessage.EffectConfig instance)
            {
                byte[] buffer = MemberMessage.EffectConfig.SerializeToBytes(instance);
                // The length is written as a uint varint ahead of the body, matching the
                // ReadUInt32 in the bounded reader.
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                stream.Write(buffer, 0, buffer.Length);
            }
        }
    }
}
