/*
 * Converts a four-field broadcast message to and from protocol buffer wire format. Every read
 * entry point funnels into one of three loops. Deserialize reads until the end of the stream,
 * DeserializeLengthDelimited first reads a length prefix, and DeserializeLength takes the byte
 * count from the caller. The byte[] overloads wrap the buffer in a MemoryStream. Writing runs the
 * other way: Serialize emits fields 1 to 4 in order, SerializeToBytes captures that output as an
 * array, and SerializeLengthDelimited prefixes it with its size so DeserializeLengthDelimited can
 * read it back.
 */
using System.IO;

namespace Platforms.Quarevio.Proto2
{
    /// <summary>
    /// Each property maps to one field number, and that number is fixed by the key bytes in the
    /// read switches and in Serialize.
    /// </summary>
    internal class BroadcastMsg
    {
        internal static BroadcastMsg Deserialize(Stream stream)
        {
            BroadcastMsg instance = new BroadcastMsg();
            BroadcastMsg.Deserialize(stream, instance);
            return instance;
        }

        internal static BroadcastMsg DeserializeLengthDelimited(Stream stream)
        {
            BroadcastMsg instance = new BroadcastMsg();
            BroadcastMsg.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static BroadcastMsg DeserializeLength(Stream stream, int length)
        {
            BroadcastMsg instance = new BroadcastMsg();
            BroadcastMsg.DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static BroadcastMsg Deserialize(byte[] buffer)
        {
            BroadcastMsg instance = new BroadcastMsg();
            using (MemoryStream stream = new MemoryStream(buffer))
                BroadcastMsg.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Fills the caller's instance instead of a new one, so any field missing from the buffer
        /// keeps the value the instance already had.
        /// </summary>
        internal static BroadcastMsg Deserialize(byte[] buffer, BroadcastMsg instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
                BroadcastMsg.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads key bytes until ReadByte returns -1, so the message is taken to run to the end of
        /// the stream. An empty stream returns the instance unchanged. A field seen twice is
        /// overwritten, so the last value wins.
        /// </summary>
        internal static BroadcastMsg Deserialize(Stream stream, BroadcastMsg instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte != -1)
                {
                    // Each key byte is (field number << 3) | wire type: 8 is field 1 varint, 18 is
                    // field 2 length-delimited, 26 is field 3 length-delimited and 32 is field 4
                    // varint.
                    switch (keyByte)
                    {
                        case 8:
                            instance.BusinessType = ProtocolParser.ReadUInt32(stream);
                            continue;
                        case 18:
                            instance.Title = ProtocolParser.ReadBytes(stream);
                            continue;
                        case 26:
                            instance.Content = ProtocolParser.ReadBytes(stream);
                            continue;
                        case 32:
                            instance.MsgSeq = ProtocolParser.ReadUInt32(stream);
                            continue;
                        default:
                            // Any other byte starts a key this switch does not match, possibly a
                            // multi-byte one. ReadKey decodes it from this first byte plus the
                            // bytes that follow, and SkipKey discards the field's value so that
                            // later fields still line up.
                            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    // Field number 0 is never valid in the wire format, so it
                                    // means the stream is corrupt or misaligned.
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

        internal static BroadcastMsg DeserializeLengthDelimited(Stream stream, BroadcastMsg instance)
        {
            // The prefix is read with the same ReadUInt32 that SerializeLengthDelimited uses to
            // write it. The limit is an absolute stream position: a prefix of 9 read from position
            // 0 leaves Position at 1 and gives a limit of 10. This needs a stream that supports
            // Position.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = length + stream.Position;
            while (true)
            {
                // The loop stops at the limit rather than at the end of the stream, so any bytes
                // after this message are left for the caller. Running out of data before the limit
                // throws EndOfStreamException.
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        switch (keyByte)
                        {
                            case 8:
                                instance.BusinessType = ProtocolParser.ReadUInt32(stream);
                                continue;
                            case 18:
                                instance.Title = ProtocolParser.ReadBytes(stream);
                                continue;
                            case 26:
                                instance.Content = ProtocolParser.ReadBytes(stream);
                                continue;
                            case 32:
                                instance.MsgSeq = ProtocolParser.ReadUInt32(stream);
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
            // A field whose value runs beyond the limit leaves Position past it. That is reported
            // here instead of silently reading into the next message.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Uses the same bounded loop as DeserializeLengthDelimited, but the byte count comes from
        /// the caller instead of a prefix in the stream. A length of 0 reads nothing.
        /// </summary>
        internal static BroadcastMsg DeserializeLength(Stream stream, int length, BroadcastMsg instance)
        {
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
                                instance.BusinessType = ProtocolParser.ReadUInt32(stream);
                                continue;
                            case 18:
                                instance.Title = ProtocolParser.ReadBytes(stream);
                                continue;
                            case 26:
                                instance.Content = ProtocolParser.ReadBytes(stream);
                                continue;
                            case 32:
                                instance.MsgSeq = ProtocolParser.ReadUInt32(stream);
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
        /// Writes the fields in ascending order. BusinessType and MsgSeq are written even when
        /// zero; Title is written only when it is non-null.
        /// </summary>
        internal static void Serialize(Stream stream, BroadcastMsg instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.BusinessType);
            if (instance.Title != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, instance.Title);
            }
            // Content is checked only after fields 1 and 2 are already on the stream, so a null
            // Content throws with part of the message written to the target. Reading does not
            // enforce this field, so a decoded message that lacks field 3 has a null Content and
            // will fail here.
            if (instance.Content == null)
                throw new ProtocolBufferException("Content is required by the proto specification.");
            stream.WriteByte(26);
            ProtocolParser.WriteBytes(stream, instance.Content);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.MsgSeq);
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Serializes into a fresh MemoryStream and returns ToArray, a new array that the caller
        /// owns.
        /// </summary>
        internal static byte[] SerializeToBytes(BroadcastMsg instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BroadcastMsg.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Example with one-byte varints: BusinessType 1, no Title, a 3-byte Content and MsgSeq 2
        /// encode as 08 01, then 1A 03 plus the three bytes, then 20 02. That is nine bytes, so the
        /// prefix written first is 9.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, BroadcastMsg instance)
        {
            byte[] bytes = BroadcastMsg.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        internal uint BusinessType { get; set; }

        /// <summary>
        /// Optional field 2. Null means absent, and the field is left out on write.
        /// </summary>
        internal byte[] Title { get; set; }

        /// <summary>
        /// Field 3, which Serialize requires to be non-null.
        /// </summary>
        internal byte[] Content { get; set; }

        internal uint MsgSeq { get; set; }
    }
}
