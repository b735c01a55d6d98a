/*
 * Reads and writes a four-field protobuf message holding a prize name, a user name, a count and a
 * prize id, built on SilentOrbit's ProtocolParser. All Deserialize overloads end in one of three
 * loops. The loops share one field switch and differ only in their stopping rule: end of stream, a
 * varint length prefix, or a length the caller supplies. Serialize emits the fields in number
 * order and throws on any null string. SerializeLengthDelimited wraps Serialize's output in the
 * prefix that DeserializeLengthDelimited reads.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// There is no Uid here, so PropNum is field 3 and PrizeId is field 4, one lower than in
    /// DoubleElevenLotteryBestAssistList. Bytes written by one of the two classes and read by the
    /// other put values in the wrong properties or skip them.
    /// </summary>
    public class DoubleElevenLotteryDrawList
    {
        public string PrizeName { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// PropNum is sent as a varint through a ulong cast. A negative count is sign-extended to
        /// ten bytes when written, and the (int) cast on reading restores it from the low 32 bits.
        /// </summary>
        public int PropNum { get; set; }

        public string PrizeId { get; set; }

        /// <summary>
        /// Reads to the end of the stream. It is meant for a stream that holds one message and
        /// nothing after it.
        /// </summary>
        public static DoubleElevenLotteryDrawList Deserialize(Stream stream)
        {
            DoubleElevenLotteryDrawList doubleElevenLotteryDrawList = new DoubleElevenLotteryDrawList();
            DoubleElevenLotteryDrawList.Deserialize(stream, doubleElevenLotteryDrawList);
            return doubleElevenLotteryDrawList;
        }

        public static DoubleElevenLotteryDrawList DeserializeLengthDelimited(Stream stream)
        {
            DoubleElevenLotteryDrawList doubleElevenLotteryDrawList = new DoubleElevenLotteryDrawList();
            DoubleElevenLotteryDrawList.DeserializeLengthDelimited(stream, doubleElevenLotteryDrawList);
            return doubleElevenLotteryDrawList;
        }

        /// <summary>
        /// Reads exactly length bytes from the current position, with no prefix read. The stream
        /// must support Position.
        /// </summary>
        public static DoubleElevenLotteryDrawList DeserializeLength(Stream stream, int length)
        {
            DoubleElevenLotteryDrawList doubleElevenLotteryDrawList = new DoubleElevenLotteryDrawList();
            DoubleElevenLotteryDrawList.DeserializeLength(stream, length, doubleElevenLotteryDrawList);
            return doubleElevenLotteryDrawList;
        }

        public static DoubleElevenLotteryDrawList Deserialize(byte[] buffer)
        {
            DoubleElevenLotteryDrawList doubleElevenLotteryDrawList = new DoubleElevenLotteryDrawList();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                DoubleElevenLotteryDrawList.Deserialize(memoryStream, doubleElevenLotteryDrawList);
            }
            return doubleElevenLotteryDrawList;
        }

        /// <summary>
        /// Merges into an existing instance. Fields that buffer lacks keep their previous values,
        /// and fields it repeats end with the last value read.
        /// </summary>
        public static DoubleElevenLotteryDrawList Deserialize(byte[] buffer, DoubleElevenLotteryDrawList instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                DoubleElevenLotteryDrawList.Deserialize(memoryStream, instance);
            }
            return instance;
        }

        public static DoubleElevenLotteryDrawList Deserialize(Stream stream, DoubleElevenLotteryDrawList instance)
        {
            while (true)
            {
                // End of stream, signalled by -1, is the normal way out. A message with no bytes
                // at all returns the instance untouched.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    // 10 and 18 are fields 1 and 2 with wire type 2, which are length-prefixed
                    // UTF-8 strings.
                    case 10:
                        instance.PrizeName = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        continue;
                    // 24 is field 3 as a varint, and 34 is field 4 as a length-prefixed string. A
                    // varint above int range keeps only its low 32 bits after the cast.
                    case 24:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 34:
                        instance.PrizeId = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        {
                            // Catches tags not matched above, including multi-byte tags and known
                            // field numbers sent with a different wire type. ReadKey finishes
                            // decoding the tag from this first byte.
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Nonzero fields are skipped according to their wire type. Field 0
                            // does not exist in protobuf, so reading it means the stream is
                            // misaligned.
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

        public static DoubleElevenLotteryDrawList DeserializeLengthDelimited(Stream stream, DoubleElevenLotteryDrawList instance)
        {
            // The varint prefix gives the body length, and the Position after the prefix turns it
            // into an absolute end. For example, prefix 0x05 read at offset 10 leaves Position at
            // 11 and sets limit to 16.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reaching limit exactly ends the message. Overshooting it means a field's data
                // crossed the declared boundary, so the read throws.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Within a bounded read, a stream that ends before limit is truncated, so it
                // throws here instead of returning a partial message quietly.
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
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 34:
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

        public static DoubleElevenLotteryDrawList DeserializeLength(Stream stream, int length, DoubleElevenLotteryDrawList instance)
        {
            // The limit is measured from the current position using the caller's length. If a
            // field runs past it, the read throws.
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
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 34:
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
        /// Writes fields 1 to 4 in order, with no length prefix. PropNum is always emitted, even
        /// when it is 0.
        /// </summary>
        public static void Serialize(Stream stream, DoubleElevenLotteryDrawList instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // The null checks are interleaved with the writes. A null UserName or PrizeId throws
            // after earlier fields have already reached stream, and those bytes remain.
            if (instance.PrizeName == null)
            {
                throw new ProtocolBufferException("PrizeName is required by the proto specification.");
            }
            stream.WriteByte(10);
            // Each string goes out as UTF-8 with its byte count written first as a varint,
            // matching ProtocolParser.ReadString.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrizeName));
            if (instance.UserName == null)
            {
                throw new ProtocolBufferException("UserName is required by the proto specification.");
            }
            stream.WriteByte(18);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserName));
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.PropNum);
            if (instance.PrizeId == null)
            {
                throw new ProtocolBufferException("PrizeId is required by the proto specification.");
            }
            stream.WriteByte(34);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrizeId));
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Returns a copy of everything Serialize wrote into a fresh MemoryStream. Nothing is
        /// returned if a required string is null.
        /// </summary>
        public static byte[] SerializeToBytes(DoubleElevenLotteryDrawList instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DoubleElevenLotteryDrawList.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Builds the whole body first so its size is known, then writes that size as a varint
        /// prefix. A 3-byte body gets the single prefix byte 0x03.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, DoubleElevenLotteryDrawList instance)
        {
            byte[] buffer = DoubleElevenLotteryDrawList.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
