/*
 * Encodes and decodes a two-field chat record, a ChatType number (field 1) and raw TextMsg bytes
 * (field 2), in protocol buffer wire format. All the entry points reduce to three read loops that
 * differ only in where they stop: at the end of the stream, at a length prefix read from the
 * stream, or at a length passed in. Serialize writes both fields. SerializeToBytes and
 * SerializeLengthDelimited build on it, and the latter adds the size prefix that
 * DeserializeLengthDelimited expects.
 */
using System.IO;

namespace Platforms.Quarevio.Proto2
{
    /// <summary>
    /// No field is required on write. A decoded instance can still have a null TextMsg when field 2
    /// was absent from the input.
    /// </summary>
    internal class ChatInfo
    {
        internal static ChatInfo Deserialize(Stream stream)
        {
            ChatInfo instance = new ChatInfo();
            ChatInfo.Deserialize(stream, instance);
            return instance;
        }

        internal static ChatInfo DeserializeLengthDelimited(Stream stream)
        {
            ChatInfo instance = new ChatInfo();
            ChatInfo.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static ChatInfo DeserializeLength(Stream stream, int length)
        {
            ChatInfo instance = new ChatInfo();
            ChatInfo.DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static ChatInfo Deserialize(byte[] buffer)
        {
            ChatInfo instance = new ChatInfo();
            using (MemoryStream stream = new MemoryStream(buffer))
                ChatInfo.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance, so fields absent from the buffer keep their earlier values.
        /// </summary>
        internal static ChatInfo Deserialize(byte[] buffer, ChatInfo instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
                ChatInfo.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Runs until ReadByte returns -1, consuming the whole stream. A field that appears again
        /// overwrites the earlier value.
        /// </summary>
        internal static ChatInfo Deserialize(Stream stream, ChatInfo instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte != -1)
                {
                    // 8 is field 1 with varint wire type and 18 is field 2 with length-delimited
                    // wire type, each computed as (field << 3) | type.
                    switch (keyByte)
                    {
                        case 8:
                            instance.ChatType = ProtocolParser.ReadUInt32(stream);
                            continue;
                        case 18:
                            instance.TextMsg = ProtocolParser.ReadBytes(stream);
                            continue;
                        default:
                            // Unmatched or multi-byte keys are decoded by ReadKey and their values
                            // skipped, so input carrying extra fields still parses.
                            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    // A field number of 0 cannot occur in valid input, so it stops
                                    // the read.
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

        internal static ChatInfo DeserializeLengthDelimited(Stream stream, ChatInfo instance)
        {
            // The limit is absolute: the prefix value plus the position after the prefix. For a
            // 4-byte body whose 1-byte prefix sits at position 10, the limit is 15.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = length + stream.Position;
            while (true)
            {
                // Stops at the limit and leaves later bytes unread. If the stream ends first, it
                // throws EndOfStreamException.
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        switch (keyByte)
                        {
                            case 8:
                                instance.ChatType = ProtocolParser.ReadUInt32(stream);
                                continue;
                            case 18:
                                instance.TextMsg = ProtocolParser.ReadBytes(stream);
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
            // Throws when the last field's value ran past the limit.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static ChatInfo DeserializeLength(Stream stream, int length, ChatInfo instance)
        {
            // The count comes from the caller instead of the stream. A length of 0 returns the
            // instance unchanged.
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
                                instance.ChatType = ProtocolParser.ReadUInt32(stream);
                                continue;
                            case 18:
                                instance.TextMsg = ProtocolParser.ReadBytes(stream);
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
        /// ChatType is always emitted, even when zero. A null TextMsg is left out instead of
        /// causing an error.
        /// </summary>
        internal static void Serialize(Stream stream, ChatInfo instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.ChatType);
            if (instance.TextMsg != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, instance.TextMsg);
            }
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Returns a new array holding exactly the bytes Serialize wrote.
        /// </summary>
        internal static byte[] SerializeToBytes(ChatInfo instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                ChatInfo.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Example with one-byte varints: ChatType 2 and a 2-byte TextMsg give 08 02 12 02 plus the
        /// two bytes, six bytes in all, so the prefix is 6.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, ChatInfo instance)
        {
            byte[] bytes = ChatInfo.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        internal uint ChatType { get; set; }

        /// <summary>
        /// Field 2. It is null when absent, and it is skipped on write when null.
        /// </summary>
        internal byte[] TextMsg { get; set; }
    }
}
