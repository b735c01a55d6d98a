/*
 * Defines a request and response pair for fetching gift configuration, both in protocol buffer
 * wire format. GetGiftCfgReq carries a single required Uuid byte field. GetGiftCfgRsp carries a
 * numeric Result plus a repeated list of GiftConfInfo entries, each stored as a nested
 * length-prefixed message. Both types expose the same entry points: three read loops that stop at
 * the end of the stream, at a length prefix or at a caller-given length, and a Serialize that the
 * byte-array and length-delimited writers wrap. The response relies on GiftConfInfo for each
 * entry's own encoding and borrows a scratch MemoryStream from ProtocolParser.Stack while writing.
 */
using System.Collections.Generic;
using System.IO;

namespace Platforms.Quarevio.Proto2
{
    /// <summary>
    /// Has one field, Uuid, read under key byte 10, which is field 1 with length-delimited wire
    /// type.
    /// </summary>
    internal class GetGiftCfgReq
    {
        internal static GetGiftCfgReq Deserialize(Stream stream)
        {
            GetGiftCfgReq instance = new GetGiftCfgReq();
            GetGiftCfgReq.Deserialize(stream, instance);
            return instance;
        }

        internal static GetGiftCfgReq DeserializeLengthDelimited(Stream stream)
        {
            GetGiftCfgReq instance = new GetGiftCfgReq();
            GetGiftCfgReq.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static GetGiftCfgReq DeserializeLength(Stream stream, int length)
        {
            GetGiftCfgReq instance = new GetGiftCfgReq();
            GetGiftCfgReq.DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static GetGiftCfgReq Deserialize(byte[] buffer)
        {
            GetGiftCfgReq instance = new GetGiftCfgReq();
            using (MemoryStream stream = new MemoryStream(buffer))
                GetGiftCfgReq.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Decodes into the caller's instance, so a buffer without field 1 leaves the existing Uuid
        /// in place.
        /// </summary>
        internal static GetGiftCfgReq Deserialize(byte[] buffer, GetGiftCfgReq instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
                GetGiftCfgReq.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads to the end of the stream. A -1 from ReadByte breaks out before the switch is
        /// reached.
        /// </summary>
        internal static GetGiftCfgReq Deserialize(Stream stream, GetGiftCfgReq instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                Key key;
                // Only the exact key byte 10 sets Uuid. Field 1 sent with another wire type
                // produces a different first byte, such as 8, so it falls to the default branch
                // and is skipped.
                switch (keyByte)
                {
                    case 10:
                        instance.Uuid = ProtocolParser.ReadBytes(stream);
                        continue;
                    default:
                        key = ProtocolParser.ReadKey((byte) keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                // Field 0 never appears in well-formed input, so reading stops
                                // with an error.
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        internal static GetGiftCfgReq DeserializeLengthDelimited(Stream stream, GetGiftCfgReq instance)
        {
            // The limit is the prefix value plus the position just after the prefix, so it marks
            // where this message ends in the stream.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = length + stream.Position;
            while (true)
            {
                // Reading halts at the limit. If the stream runs out before it,
                // EndOfStreamException is thrown.
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        Key key;
                        switch (keyByte)
                        {
                            case 10:
                                instance.Uuid = ProtocolParser.ReadBytes(stream);
                                continue;
                            default:
                                key = ProtocolParser.ReadKey((byte) keyByte, stream);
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
                        throw new EndOfStreamException();
                }
                else
                    break;
            }
            // Detects a field whose value ran past the limit.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static GetGiftCfgReq DeserializeLength(Stream stream, int length, GetGiftCfgReq instance)
        {
            // The caller supplies the body length. The bounds checks are the same as in the
            // prefixed variant.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        Key key;
                        switch (keyByte)
                        {
                            case 10:
                                instance.Uuid = ProtocolParser.ReadBytes(stream);
                                continue;
                            default:
                                key = ProtocolParser.ReadKey((byte) keyByte, stream);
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
                        throw new EndOfStreamException();
                }
                else
                    break;
            }
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// The Uuid check comes before anything is written, so a null Uuid throws without touching
        /// the target stream. Reading never enforces this field, so a decoded request without field
        /// 1 fails here.
        /// </summary>
        internal static void Serialize(Stream stream, GetGiftCfgReq instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            if (instance.Uuid == null)
                throw new ProtocolBufferException("Uuid is required by the proto specification.");
            stream.WriteByte(10);
            ProtocolParser.WriteBytes(stream, instance.Uuid);
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Encodes into a private MemoryStream and returns a new array of its contents.
        /// </summary>
        internal static byte[] SerializeToBytes(GetGiftCfgReq instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                GetGiftCfgReq.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Example: a 16-byte Uuid encodes as 0A 10 plus the 16 bytes, 18 bytes in all, so the
        /// prefix written first is 18.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, GetGiftCfgReq instance)
        {
            byte[] bytes = GetGiftCfgReq.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Required field 1, compared only against null.
        /// </summary>
        internal byte[] Uuid { get; set; }
    }

    /// <summary>
    /// Result is field 1 (varint, key 8). Gifts is field 2 (key 18), with one length-delimited
    /// GiftConfInfo for each list element.
    /// </summary>
    internal class GetGiftCfgRsp
    {
        internal static GetGiftCfgRsp Deserialize(Stream stream)
        {
            GetGiftCfgRsp instance = new GetGiftCfgRsp();
            GetGiftCfgRsp.Deserialize(stream, instance);
            return instance;
        }

        internal static GetGiftCfgRsp DeserializeLengthDelimited(Stream stream)
        {
            GetGiftCfgRsp instance = new GetGiftCfgRsp();
            GetGiftCfgRsp.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static GetGiftCfgRsp DeserializeLength(Stream stream, int length)
        {
            GetGiftCfgRsp instance = new GetGiftCfgRsp();
            GetGiftCfgRsp.DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static GetGiftCfgRsp Deserialize(byte[] buffer)
        {
            GetGiftCfgRsp instance = new GetGiftCfgRsp();
            using (MemoryStream stream = new MemoryStream(buffer))
                GetGiftCfgRsp.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Gifts is created only when null, so decoding into an instance that already has entries
        /// appends to them instead of replacing them.
        /// </summary>
        internal static GetGiftCfgRsp Deserialize(byte[] buffer, GetGiftCfgRsp instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
                GetGiftCfgRsp.Deserialize(stream, instance);
            return instance;
        }

        internal static GetGiftCfgRsp Deserialize(Stream stream, GetGiftCfgRsp instance)
        {
            // Ensures the list exists before the loop adds to it. Input with no field 2 yields an
            // empty list, not null.
            if (instance.Gifts == null)
                instance.Gifts = new List<GiftConfInfo>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte != -1)
                {
                    switch (keyByte)
                    {
                        case 8:
                            instance.Result = ProtocolParser.ReadUInt32(stream);
                            continue;
                        case 18:
                            // Each key 18 is one gift, read by
                            // GiftConfInfo.DeserializeLengthDelimited. This mirrors Serialize,
                            // which writes every gift as its size followed by its bytes. Gifts are
                            // appended in stream order.
                            instance.Gifts.Add(GiftConfInfo.DeserializeLengthDelimited(stream));
                            continue;
                        default:
                            // Unmatched keys are decoded and their values skipped, so fields this
                            // type does not define do not stop the read.
                            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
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
                    break;
            }
            return instance;
        }

        internal static GetGiftCfgRsp DeserializeLengthDelimited(Stream stream, GetGiftCfgRsp instance)
        {
            if (instance.Gifts == null)
                instance.Gifts = new List<GiftConfInfo>();
            // The list is prepared before the prefix is read. The limit then covers the whole
            // response, so every nested gift must end within it or the check after the loop
            // throws.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = length + stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        switch (keyByte)
                        {
                            case 8:
                                instance.Result = ProtocolParser.ReadUInt32(stream);
                                continue;
                            case 18:
                                instance.Gifts.Add(GiftConfInfo.DeserializeLengthDelimited(stream));
                                continue;
                            default:
                                Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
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
                        throw new EndOfStreamException();
                }
                else
                    break;
            }
            // Throws if the last field, such as a nested gift, ended beyond the limit.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static GetGiftCfgRsp DeserializeLength(Stream stream, int length, GetGiftCfgRsp instance)
        {
            if (instance.Gifts == null)
                instance.Gifts = new List<GiftConfInfo>();
            // The length is given by the caller. A length of 0 returns the instance with an empty
            // Gifts list and Result untouched.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        switch (keyByte)
                        {
                            case 8:
                                instance.Result = ProtocolParser.ReadUInt32(stream);
                                continue;
                            case 18:
                                instance.Gifts.Add(GiftConfInfo.DeserializeLengthDelimited(stream));
                                continue;
                            default:
                                Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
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
                        throw new EndOfStreamException();
                }
                else
                    break;
            }
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Result is always written, even when zero. A null Gifts list writes nothing for field 2,
        /// the same as an empty list.
        /// </summary>
        internal static void Serialize(Stream stream, GetGiftCfgRsp instance)
        {
            // Taken from ProtocolParser's shared stack and pushed back at the end. It serves as
            // the scratch buffer for every gift in the loop below.
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Result);
            if (instance.Gifts != null)
            {
                foreach (GiftConfInfo gift in instance.Gifts)
                {
                    stream.WriteByte(18);
                    // Clears the scratch buffer so each gift's length counts only its own bytes.
                    // Without this, the second gift would carry the first gift's bytes in front of
                    // it.
                    memoryStream.SetLength(0L);
                    // A gift's size must come before its bytes but is not known until the gift is
                    // encoded. So the gift is encoded into the scratch buffer first, then its
                    // Length is written, and WriteTo copies the buffer to the output. A 7-byte
                    // gift produces 12, then 07, then the seven bytes.
                    GiftConfInfo.Serialize(memoryStream, gift);
                    uint length = (uint) memoryStream.Length;
                    ProtocolParser.WriteUInt32(stream, length);
                    memoryStream.WriteTo(stream);
                }
            }
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Returns a new array containing the encoded response.
        /// </summary>
        internal static byte[] SerializeToBytes(GetGiftCfgRsp instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                GetGiftCfgRsp.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Writes the response size first, then the bytes, which is the layout
        /// DeserializeLengthDelimited reads.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, GetGiftCfgRsp instance)
        {
            byte[] bytes = GetGiftCfgRsp.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Field 1. It stays 0 when the input does not contain it.
        /// </summary>
        internal uint Result { get; set; }

        /// <summary>
        /// Every read path creates this list, so it is null only on an instance that was never
        /// deserialized or that was assigned null.
        /// </summary>
        internal List<GiftConfInfo> Gifts { get; set; }
    }
}
