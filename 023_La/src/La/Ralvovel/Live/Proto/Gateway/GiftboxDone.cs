/*
 * Maps a protobuf message of three varint integers to and from bytes with the SilentOrbit
 * ProtocolBuffers helpers: Owid, Type and Boxid as fields 1 to 3. Every reader ends in one of
 * three loops that match key bytes 8, 16 and 24 and skip any other field. The loops differ only in
 * their stopping point: end of stream, a varint length prefix, or a length from the caller.
 * Serialize writes all three fields in field order, zeros included, and SerializeLengthDelimited
 * puts the output's byte count in front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SilentOrbit.ProtocolBuffers;
using System.IO;
namespace La.Ralvovel.Live.Proto.Gateway
{
    public class GiftboxDone
    {
        /// <summary>
        /// Field 1; absent input leaves it at 0, and because 0 is still written, a zero on the wire
        /// and a missing field decode the same.
        /// </summary>
        public int Owid { get; set; }

        public int Type { get; set; }

        public int Boxid { get; set; }

        /// <summary>
        /// Consumes the stream to its end, so any bytes after the message are read as further
        /// fields.
        /// </summary>
        public static GiftboxDone Deserialize(Stream stream)
        {
            GiftboxDone instance = new GiftboxDone();
            GiftboxDone.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint byte count first and stops after that many bytes, leaving later data in
        /// the stream.
        /// </summary>
        public static GiftboxDone DeserializeLengthDelimited(Stream stream)
        {
            GiftboxDone instance = new GiftboxDone();
            GiftboxDone.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static GiftboxDone DeserializeLength(Stream stream, int length)
        {
            GiftboxDone instance = new GiftboxDone();
            GiftboxDone.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static GiftboxDone Deserialize(byte[] buffer)
        {
            GiftboxDone instance = new GiftboxDone();
            using (var ms = new MemoryStream(buffer))
                GiftboxDone.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance: fields missing from buffer keep their current values, and a
        /// field that appears twice keeps the last value read.
        /// </summary>
        public static GiftboxDone Deserialize(byte[] buffer, GiftboxDone instance)
        {
            using (var ms = new MemoryStream(buffer))
                GiftboxDone.Deserialize(ms, instance);
            return instance;
        }

        public static GiftboxDone Deserialize(Stream stream, GiftboxDone instance)
        {
            while (true)
            {
                // A key byte is field << 3 | wire type, so 8, 16 and 24 are fields 1, 2 and 3 with
                // wire type 0 (varint).
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                        // The 64-bit varint is cut to its low 32 bits, which turns the
                        // sign-extended encoding of a negative value back into that value.
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Boxid = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Other keys are parsed and their values skipped, including multi-byte
                        // keys and fields 1 to 3 sent with another wire type; field 0 is rejected
                        // as corrupt input.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            return instance;
        }

        public static GiftboxDone DeserializeLengthDelimited(Stream stream, GiftboxDone instance)
        {
            // limit is an absolute stream position, so the stream must be able to report Position.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Data that ends before the declared length is an error, unlike in the
                    // unbounded reader.
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {
                        case 8:
                            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 16:
                            instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 24:
                            instance.Boxid = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0U)
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            ProtocolParser.SkipKey(stream, key);
                            continue;
                    }
                }
                else
                    break;
            }
            // A value that runs over the limit leaves Position beyond it and throws. For example,
            // length 2 holding key 8 and a two-byte varint ends at 3.
            if (stream.Position == limit)
                return instance;
            throw new ProtocolBufferException("Read past max limit");
        }

        public static GiftboxDone DeserializeLength(Stream stream, int length, GiftboxDone instance)
        {
            // The caller gives the length and no prefix is read; a length of 0 returns the
            // instance untouched.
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
                            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 16:
                            instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 24:
                            instance.Boxid = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0U)
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            ProtocolParser.SkipKey(stream, key);
                            continue;
                    }
                }
                else
                    break;
            }
            if (stream.Position == limit)
                return instance;
            throw new ProtocolBufferException("Read past max limit");
        }

        public static void Serialize(Stream stream, GiftboxDone instance)
        {
            // Takes a scratch stream from the shared pool and pushes it back at the end, keeping
            // the pool balanced.
            MemoryStream msField = ProtocolParser.Stack.Pop();
            // Example: Owid 1, Type 2 and Boxid 3 serialize to the bytes 08 01 10 02 18 03.
            stream.WriteByte(8);
            // The ulong cast sign-extends a negative value, which then takes ten varint bytes.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Boxid);
            ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Produces no length prefix, matching Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(GiftboxDone instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes the byte count as a varint and then the body, the layout
        /// DeserializeLengthDelimited expects; for the example above that is 06 followed by the six
        /// bytes.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, GiftboxDone instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
