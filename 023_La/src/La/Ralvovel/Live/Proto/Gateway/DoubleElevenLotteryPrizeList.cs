/*
 * Reads and writes a six-field protobuf message holding a prize name, a user name, a user id, a
 * time string, a count and a prize id, on top of SilentOrbit's ProtocolParser. The Deserialize
 * overloads all reach one of three loops. The loops decode the same tags and end differently: at
 * end of stream, at a varint length prefix, or at a caller-given byte count. Serialize writes the
 * six fields in number order and requires all four strings. SerializeLengthDelimited adds the
 * prefix that DeserializeLengthDelimited consumes, so the two make a round trip.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// Fields absent from the input keep their defaults after reading: the four strings stay null
    /// and the two ints stay 0. Serialize throws on any null string.
    /// </summary>
    public class DoubleElevenLotteryPrizeList
    {
        public string PrizeName { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Uid and PropNum are varints written through a ulong cast. A negative value is
        /// sign-extended and takes ten bytes, and the (int) cast on reading recovers it from the
        /// low 32 bits.
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// Time is carried as an opaque string. Nothing here parses it, and Serialize requires it
        /// to be non-null like the other strings.
        /// </summary>
        public string Time { get; set; }

        public int PropNum { get; set; }

        public string PrizeId { get; set; }

        /// <summary>
        /// Consumes the stream to its end. Use DeserializeLengthDelimited or DeserializeLength when
        /// other data follows the message.
        /// </summary>
        public static DoubleElevenLotteryPrizeList Deserialize(Stream stream)
        {
            DoubleElevenLotteryPrizeList doubleElevenLotteryPrizeList = new DoubleElevenLotteryPrizeList();
            DoubleElevenLotteryPrizeList.Deserialize(stream, doubleElevenLotteryPrizeList);
            return doubleElevenLotteryPrizeList;
        }

        public static DoubleElevenLotteryPrizeList DeserializeLengthDelimited(Stream stream)
        {
            DoubleElevenLotteryPrizeList doubleElevenLotteryPrizeList = new DoubleElevenLotteryPrizeList();
            DoubleElevenLotteryPrizeList.DeserializeLengthDelimited(stream, doubleElevenLotteryPrizeList);
            return doubleElevenLotteryPrizeList;
        }

        /// <summary>
        /// Stops after exactly length bytes counted from the current position, with no prefix read.
        /// The stream must support Position.
        /// </summary>
        public static DoubleElevenLotteryPrizeList DeserializeLength(Stream stream, int length)
        {
            DoubleElevenLotteryPrizeList doubleElevenLotteryPrizeList = new DoubleElevenLotteryPrizeList();
            DoubleElevenLotteryPrizeList.DeserializeLength(stream, length, doubleElevenLotteryPrizeList);
            return doubleElevenLotteryPrizeList;
        }

        public static DoubleElevenLotteryPrizeList Deserialize(byte[] buffer)
        {
            DoubleElevenLotteryPrizeList doubleElevenLotteryPrizeList = new DoubleElevenLotteryPrizeList();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                DoubleElevenLotteryPrizeList.Deserialize(memoryStream, doubleElevenLotteryPrizeList);
            }
            return doubleElevenLotteryPrizeList;
        }

        /// <summary>
        /// Reads into an existing instance. Fields absent from buffer keep their prior values, and
        /// fields present in buffer replace them.
        /// </summary>
        public static DoubleElevenLotteryPrizeList Deserialize(byte[] buffer, DoubleElevenLotteryPrizeList instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                DoubleElevenLotteryPrizeList.Deserialize(memoryStream, instance);
            }
            return instance;
        }

        /// <summary>
        /// Each key byte is a protobuf tag, (field &lt;&lt; 3) | wiretype. When a field repeats,
        /// its last occurrence wins.
        /// </summary>
        public static DoubleElevenLotteryPrizeList Deserialize(Stream stream, DoubleElevenLotteryPrizeList instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                // End of stream is the loop's normal exit. Any other stop comes from an exception.
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    // 10, 18, 34 and 50 are fields 1, 2, 4 and 6 with wire type 2, which are
                    // length-prefixed UTF-8 strings.
                    case 10:
                        instance.PrizeName = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        continue;
                    // 24 and 40 are fields 3 and 5 as varints. Casting to int keeps the low 32
                    // bits, so 4294967296 reads as 0.
                    case 24:
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 34:
                        instance.Time = ProtocolParser.ReadString(stream);
                        continue;
                    case 40:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 50:
                        instance.PrizeId = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        {
                            // Unmatched bytes are tags of unknown fields, known fields sent with
                            // an unexpected wire type, or the first byte of a tag longer than one
                            // byte. ReadKey reads the rest of the tag.
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Nonzero fields are skipped according to their wire type, so extra
                            // fields in the input are tolerated. Field 0 is never valid, so
                            // finding it means the reader is out of step with the data.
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

        public static DoubleElevenLotteryPrizeList DeserializeLengthDelimited(Stream stream, DoubleElevenLotteryPrizeList instance)
        {
            // The prefix is the body's byte count, and adding the Position after the prefix gives
            // the absolute end. For example, a prefix of 40 read at offset 100 leaves Position at
            // 101, so limit is 141.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Ending exactly at limit completes the message. Any overshoot means a field's
                // data exceeded the declared length, so the read throws.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // The prefix declared more bytes than the stream holds, so running out here is
                // reported as an error.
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
                    case 34:
                        instance.Time = ProtocolParser.ReadString(stream);
                        continue;
                    case 40:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 50:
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

        public static DoubleElevenLotteryPrizeList DeserializeLength(Stream stream, int length, DoubleElevenLotteryPrizeList instance)
        {
            // The end is the current position plus the caller's length. With length 0 the loop
            // returns at once and reads nothing.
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
                    case 34:
                        instance.Time = ProtocolParser.ReadString(stream);
                        continue;
                    case 40:
                        instance.PropNum = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 50:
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
        /// Writes the six fields in number order, with no length prefix. Uid and PropNum are
        /// written even when they are 0.
        /// </summary>
        public static void Serialize(Stream stream, DoubleElevenLotteryPrizeList instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // Each required-string check runs just before that string's tag is written. A null
            // Time or PrizeId therefore throws with earlier fields already written to stream.
            if (instance.PrizeName == null)
            {
                throw new ProtocolBufferException("PrizeName is required by the proto specification.");
            }
            stream.WriteByte(10);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrizeName));
            if (instance.UserName == null)
            {
                throw new ProtocolBufferException("UserName is required by the proto specification.");
            }
            stream.WriteByte(18);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserName));
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
            if (instance.Time == null)
            {
                throw new ProtocolBufferException("Time is required by the proto specification.");
            }
            stream.WriteByte(34);
            // Time is written as-is in UTF-8 with a varint byte count in front. No format is
            // applied or checked.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Time));
            stream.WriteByte(40);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.PropNum);
            if (instance.PrizeId == null)
            {
                throw new ProtocolBufferException("PrizeId is required by the proto specification.");
            }
            stream.WriteByte(50);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrizeId));
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Serializes into a new MemoryStream and returns a copy of its bytes. An exception for a
        /// missing string propagates, and no array is returned.
        /// </summary>
        public static byte[] SerializeToBytes(DoubleElevenLotteryPrizeList instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                DoubleElevenLotteryPrizeList.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Serializes to a buffer first so the length can lead the body. The length is a varint, so
        /// bodies of 128 bytes or more need a prefix of at least two bytes.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, DoubleElevenLotteryPrizeList instance)
        {
            byte[] buffer = DoubleElevenLotteryPrizeList.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
