/*
 * Converts a join-room request that holds one unsigned id to and from protocol buffer wire bytes.
 * Each Deserialize entry point either creates an instance or takes one, then passes it to one of
 * three readers: read to the end of the stream, read a length-prefixed block, or read a byte count
 * the caller gives. Serialize writes the field. SerializeToBytes captures that output as an array,
 * and SerializeLengthDelimited puts the array's length in front of it so that
 * DeserializeLengthDelimited can read it back.
 */
namespace Platforms.Yingke.InkeMessage
{
    using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
    using System.Collections.Generic;
    using System.IO;

    internal class JoinRoomReq
    {
        /// <summary>
        /// Field 1 on the wire, with key byte 8: field number 1 shifted left three bits, plus wire
        /// type 0 (varint). It stays zero when the input lacks it.
        /// </summary>
        public uint Uid { get; set; }

        /// <summary>
        /// Deserialize the instance from a stream.
        /// </summary>
        internal static JoinRoomReq Deserialize(Stream stream)
        {
            JoinRoomReq instance = new JoinRoomReq();
            Deserialize(stream, instance);
            return instance;
        }

        internal static JoinRoomReq DeserializeLengthDelimited(Stream stream)
        {
            JoinRoomReq instance = new JoinRoomReq();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static JoinRoomReq DeserializeLength(Stream stream, int length)
        {
            JoinRoomReq instance = new JoinRoomReq();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static JoinRoomReq Deserialize(byte[] buffer)
        {
            JoinRoomReq instance = new JoinRoomReq();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance instead of a new one. A field missing from the buffer keeps its
        /// existing value, so this merges the buffer into prior data.
        /// </summary>
        internal static JoinRoomReq Deserialize(byte[] buffer, JoinRoomReq instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        internal static JoinRoomReq Deserialize(Stream stream, JoinRoomReq instance)
        {
            // Loops until ReadByte returns -1, so it consumes everything up to the end of the
            // stream; use it only when the stream holds exactly this one message. If field 1
            // appears twice, the last value wins.
            while (true)
            {
                int keyByte = stream.ReadByte();
                switch (keyByte)
                {
                    case -1:
                        return instance;
                    // Handles field 1 sent as a varint. If field 1 arrives with any other wire
                    // type, it falls to the default branch and is skipped.
                    case 8:
                        instance.Uid = ProtocolParser.ReadUInt32(stream);
                        break;

                    default:
                        {
                            // Other keys can span several bytes, so ReadKey takes the byte already
                            // read and pulls the rest from the stream. Field 0 is never valid in
                            // protobuf and marks corrupt input; any other unknown field is
                            // skipped.
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                            {
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                            ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                }
            }
        }

        internal static JoinRoomReq DeserializeLengthDelimited(Stream stream, JoinRoomReq instance)
        {
            // The prefix is widened to long, so adding Position cannot overflow. The stream must
            // support Position. Example: at position 10, prefix 02 leaves position 11 and a limit
            // of 13, and bytes 08 05 set Uid to 5 and end exactly at 13.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Uid = ProtocolParser.ReadUInt32(stream);
                        break;

                    default:
                        {
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                            {
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                            ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                }
            }
            // A field whose value runs past the limit leaves the position beyond it. That overrun
            // is rejected, so the next message does not start in the middle of a field.
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        internal static JoinRoomReq DeserializeLength(Stream stream, int length, JoinRoomReq instance)
        {
            // The caller supplies the byte count, so no prefix is read. A length of 0 returns the
            // instance unchanged.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Uid = ProtocolParser.ReadUInt32(stream);
                        break;

                    default:
                        {
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                            {
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                            ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                }
            }
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Serialize the instance into the stream
        /// </summary>
        internal static void Serialize(Stream stream, JoinRoomReq instance)
        {
            MemoryStream stack = ProtocolParser.Stack.Pop();
            //Uid
            stream.WriteByte(8);
            // Uid is written even when it is zero, so the output is never empty. For example, Uid
            // 300 gives bytes 08 AC 02.
            ProtocolParser.WriteUInt32(stream, instance.Uid);
            ProtocolParser.Stack.Push(stack);
        }

        internal static byte[] SerializeToBytes(JoinRoomReq instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        internal static void SerializeLengthDelimited(Stream stream, JoinRoomReq instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            // The body length is written as a varint prefix: Uid 5 gives body 08 05 and output 02
            // 08 05.
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
