/*
 * Reads and writes a five-field protobuf message holding a prize name, a user name, a user id, a
 * count and a prize id, using SilentOrbit's ProtocolParser for the varint and string primitives.
 * Every Deserialize overload either creates an instance or takes one, then runs one of three
 * loops. The loops share one field switch and differ only in where they stop: at the end of the
 * stream, at a varint length prefix read first, or at a byte count the caller passes. Serialize
 * writes the fields in field-number order. SerializeToBytes and SerializeLengthDelimited build on
 * Serialize, so SerializeLengthDelimited produces exactly the input that
 * DeserializeLengthDelimited expects.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// After any Deserialize, a field missing from the input keeps its default: null for the
    /// strings and 0 for the ints. Serialize throws on a null string, so a partly read message
    /// cannot be written back until PrizeName, UserName and PrizeId are set.
    /// </summary>
    public class DoubleElevenLotteryBestAssistList
    {
        public string PrizeName { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Uid and PropNum are sent as varints. Serialize casts them to ulong, so -1 is
        /// sign-extended to 0xFFFFFFFFFFFFFFFF and takes ten bytes. The (int) cast on reading keeps
        /// the low 32 bits, which gives -1 back.
        /// </summary>
        public int Uid { get; set; }

        public int PropNum { get; set; }

        public string PrizeId { get; set; }

        /// <summary>
        /// Reads until the stream ends, so the stream should hold exactly one message. For a
        /// message embedded in a longer stream, use DeserializeLengthDelimited or
        /// DeserializeLength.
        /// </summary>
        public static DoubleElevenLotteryBestAssistList Deserialize(Stream stream)
        {
            DoubleElevenLotteryBestAssistList doubleElevenLotteryBestAssistList = new DoubleElevenLotteryBestAssistList();
            DoubleElevenLotteryBestAssistList.Deserialize(stream, doubleElevenLotteryBestAssistList);
            return doubleElevenLotteryBestAssistList;
        }

        public static DoubleElevenLotteryBestAssistList DeserializeLengthDelimited(Stream stream)
        {
            DoubleElevenLotteryBestAssistList doubleElevenLotteryBestAssistList = new DoubleElevenLotteryBestAssistList();
            DoubleElevenLotteryBestAssistList.DeserializeLengthDelimited(stream, doubleElevenLotteryBestAssistList);
            return doubleElevenLotteryBestAssistList;
        }

        /// <summary>
        /// length counts bytes from the stream's current position and no prefix is read. The stream
        /// must support Position.
        /// </summary>
        public static DoubleElevenLotteryBestAssistList DeserializeLength(Stream stream, int length)
        {
            DoubleElevenLotteryBestAssistList doubleElevenLotteryBestAssistList = new DoubleElevenLotteryBestAssistList();
            DoubleElevenLotteryBestAssistList.DeserializeLength(stream, length, doubleElevenLotteryBestAssistList);
            return doubleElevenLotteryBestAssistList;
        }

        public static DoubleElevenLotteryBestAssistList Deserialize(byte[] buffer)
        {
            DoubleElevenLotteryBestAssistList doubleElevenLotteryBestAssistList = new DoubleElevenLotteryBestAssistList();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                DoubleElevenLotteryBestAssistList.Deserialize(memoryStream, doubleElevenLotteryBestAssistList);
            }
            return doubleElevenLotteryBestAssistList;
        }

        /// <summary>
        /// Fills the given instance instead of a new one. Fields present in buffer overwrite its
        /// values, and fields absent from buffer keep whatever the instance already held.
        /// </summary>
        public static DoubleElevenLotteryBestAssistList Deserialize(byte[] buffer, DoubleElevenLotteryBestAssistList instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                DoubleElevenLotteryBestAssistList.Deserialize(memoryStream, instance);
            }
            return instance;
        }

        /// <summary>
        /// Each key byte is a protobuf tag: the field number shifted left by three, plus the wire
        /// type. If a field appears twice, its last value wins.
        /// </summary>
        public static DoubleElevenLotteryBestAssistList Deserialize(Stream stream, DoubleElevenLotteryBestAssistList instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                // A return of -1 from ReadByte, meaning end of stream, is the only way out of this
                // loop other than an exception.
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    // 10 is field 1 with wire type 2, a length-prefixed UTF-8 string. 18 and 42
                    // are fields 2 and 5, encoded the same way.
                    case 10:
                        instance.PrizeName = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        continue;
                    // 24 and 32 are fields 3 and 4 with wire type 0, a varint. A value above int
                    // range keeps only its low 32 bits, so 4294967297 becomes 1.
                    case 24:
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 42:
                        instance.PrizeId = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        {
                            // Any other byte is either an unknown field, a known field sent with a
                            // different wire type, or the first byte of a multi-byte tag. ReadKey
                            // decodes the full tag starting from this byte.
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Fields with a nonzero number are skipped according to their wire
                            // type, so input that carries extra fields still parses. Protobuf
                            // never uses field number 0, so a 0 here means the reader is
                            // misaligned or the input is corrupt.
                            if (key.Field != 0)
                            {
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                            }
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }
                }
            }
            return instance;
        }

        public static DoubleElevenLotteryBestAssistList DeserializeLengthDelimited(Stream stream, DoubleElevenLotteryBestAssistList instance)
        {
            // The prefix is a varint byte count for the message body. Adding the Position reached
            // after reading it gives the absolute end: a prefix of 12 read at offset 0 leaves
            // Position at 1, so limit is 13. Reading Position requires a seekable stream.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on limit ends the read normally. Being past limit means the last
                // field ran over the declared length, and this throws instead of reading on into
                // whatever follows.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Unlike the unbounded Deserialize, running out of data before limit is an error,
                // because the prefix declared more bytes.
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        instance.PrizeName = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        continue;
                    case 24:
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 42:
                        instance.PrizeId = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        {
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field != 0)
                            {
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                            }
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }
                }
            }
            return instance;
        }

        public static DoubleElevenLotteryBestAssistList DeserializeLength(Stream stream, int length, DoubleElevenLotteryBestAssistList instance)
        {
            // Runs the same loop as DeserializeLengthDelimited, but the end comes from the
            // caller's length instead of a prefix. A length of 0 returns the instance unchanged.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        instance.PrizeName = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        continue;
                    case 24:
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 42:
                        instance.PrizeId = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        {
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field != 0)
                            {
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                            }
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }
                }
            }
            return instance;
        }

        /// <summary>
        /// Writes tags and values in field-number order, with no length prefix. Uid and PropNum are
        /// always written, even when they are 0.
        /// </summary>
        public static void Serialize(Stream stream, DoubleElevenLotteryBestAssistList instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // Each null check sits between writes. A null UserName or PrizeId therefore throws
            // after the earlier fields are already in stream, and those bytes stay there.
            if (instance.PrizeName == null)
            {
                throw new ProtocolBufferException("PrizeName is required by the proto specification.");
            }
            stream.WriteByte(10);
            // GetBytes produces UTF-8. WriteBytes puts the byte count before the bytes as a
            // varint, which is the layout ReadString reads back.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrizeName));
            if (instance.UserName == null)
            {
                throw new ProtocolBufferException("UserName is required by the proto specification.");
            }
            stream.WriteByte(18);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserName));
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.PropNum);
            if (instance.PrizeId == null)
            {
                throw new ProtocolBufferException("PrizeId is required by the proto specification.");
            }
            stream.WriteByte(42);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrizeId));
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Serializes into a fresh MemoryStream and returns a copy of its contents. Exceptions from
        /// Serialize for missing required fields propagate, and no array is returned.
        /// </summary>
        public static byte[] SerializeToBytes(DoubleElevenLotteryBestAssistList instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DoubleElevenLotteryBestAssistList.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// The message is serialized to a buffer first because its length must be known before the
        /// prefix is written. The prefix is a varint, so a 200-byte body gets the two-byte prefix
        /// 0xC8 0x01.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, DoubleElevenLotteryBestAssistList instance)
        {
            byte[] buffer = DoubleElevenLotteryBestAssistList.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
