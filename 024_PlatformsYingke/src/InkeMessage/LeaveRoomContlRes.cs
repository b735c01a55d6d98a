/*
 * Reads and writes a one-field result message in the protocol buffers wire format. The field is an
 * unsigned error code carried as field 1 with varint wire type. The deserialize entry points
 * either make a new instance or fill a given one. They then run one of three loops: to end of
 * stream, to a varint length prefix, or to a caller-given byte count. Each loop sets IkError from
 * key byte 8, skips other fields, and rejects field 0. Serialize always writes the code, and
 * SerializeLengthDelimited adds the length prefix that DeserializeLengthDelimited reads.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
namespace Platforms.Yingke.InkeMessage
{
    internal class LeaveRoomContlRes
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public uint IkError { get; set; }
        /// <summary>
        /// Treats everything left in the stream as one message.
        /// </summary>
        internal static LeaveRoomContlRes Deserialize(Stream stream)
        {
            LeaveRoomContlRes instance = new LeaveRoomContlRes();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Expects a varint length prefix before the body.
        /// </summary>
        internal static LeaveRoomContlRes DeserializeLengthDelimited(Stream stream)
        {
            LeaveRoomContlRes instance = new LeaveRoomContlRes();
            LeaveRoomContlRes.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads exactly length bytes with no prefix. The stream must support Position.
        /// </summary>
        internal static LeaveRoomContlRes DeserializeLength(Stream stream, int length)
        {
            LeaveRoomContlRes instance = new LeaveRoomContlRes();
            LeaveRoomContlRes.DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static LeaveRoomContlRes Deserialize(byte[] buffer)
        {
            LeaveRoomContlRes instance = new LeaveRoomContlRes();
            using (var ms = new MemoryStream(buffer))
                LeaveRoomContlRes.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an existing instance; IkError keeps its old value if the buffer has no field 1.
        /// </summary>
        internal static LeaveRoomContlRes Deserialize(byte[] buffer, LeaveRoomContlRes instance)
        {
            using (var ms = new MemoryStream(buffer))
                LeaveRoomContlRes.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Stops only when ReadByte returns -1, so no bytes may follow the message. An empty stream
        /// yields IkError 0 on a new instance.
        /// </summary>
        internal static LeaveRoomContlRes Deserialize(Stream stream, LeaveRoomContlRes instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 8 is (1 << 3) | 0: field 1, a varint. If the field occurs more than once,
                    // the last value wins.
                    case 8:
                        instance.IkError = ProtocolParser.ReadUInt32(stream);
                        continue;
                    default:
                        // Other key bytes go to ReadKey with the stream to get the field number
                        // and wire type.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                // Unknown fields are skipped by wire type instead of failing the
                                // read.
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        internal static LeaveRoomContlRes DeserializeLengthDelimited(Stream stream, LeaveRoomContlRes instance)
        {
            // Limit is the prefix value plus the position after it. For example, a prefix of 2
            // ending at position 1 gives limit 3, which is enough for key byte 8 plus a one-byte
            // varint.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Fewer bytes than the prefix promised means the message is truncated.
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.IkError = ProtocolParser.ReadUInt32(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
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
                {
                    // Ending past the limit means the last field overran the declared length.
                    if (stream.Position != limit)
                        throw new ProtocolBufferException("Read past max limit");
                    break;
                }
            }
            return instance;
        }

        internal static LeaveRoomContlRes DeserializeLength(Stream stream, int length, LeaveRoomContlRes instance)
        {
            // For example, Position 10 and length 2 give limit 12. Reading stops there, and
            // overshooting it throws.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.IkError = ProtocolParser.ReadUInt32(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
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
                {
                    if (stream.Position != limit)
                        throw new ProtocolBufferException("Read past max limit");
                    break;
                }
            }
            return instance;
        }


        /// <summary>
        /// Writes only field 1. It is written even when the code is 0, so the output is never
        /// empty.
        /// </summary>
        internal static void Serialize(Stream stream, LeaveRoomContlRes instance)
        {
            var msField = ProtocolParser.Stack.Pop();
            //IkError
            {
                stream.WriteByte(8);
                ProtocolParser.WriteUInt32(stream, instance.IkError);
            }
            // Returns the scratch stream taken above to the shared stack.
            ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Uses a fresh MemoryStream, with no length prefix.
        /// </summary>
        internal static byte[] SerializeToBytes(LeaveRoomContlRes instance)
        {
            using (var ms = new MemoryStream())
            {
                LeaveRoomContlRes.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The body is built first so its byte count can be written as the varint prefix.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, LeaveRoomContlRes instance)
        {
            var data = LeaveRoomContlRes.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
}
