/*
 * Reads and writes a message with a single string field, Event, in the protocol buffers wire
 * format, using the shared ProtocolParser helpers. Each deserialize entry point creates or fills
 * an instance and then runs one of three field loops: to the end of the stream, to a varint length
 * prefix, or to a byte count the caller gives. Each loop sets Event from key byte 10 and skips
 * every other field, but rejects field number 0. Serialize writes Event as the only field.
 * SerializeLengthDelimited puts the byte length in front of that output so
 * DeserializeLengthDelimited can read it back.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
namespace Platforms.Yingke.InkeMessage
{
    internal class BaseMessage
    {
        /// <summary>
        /// Field 1 on the wire. Serialize throws if it is null, and a fresh instance keeps it null
        /// when the field is absent from the input.
        /// </summary>
        public string Event { get; set; }
        internal static BaseMessage Deserialize(Stream stream)
        {
            BaseMessage instance = new BaseMessage();
            Deserialize(stream, instance);
            return instance;
        }
        internal static BaseMessage DeserializeLengthDelimited(Stream stream)
        {
            BaseMessage instance = new BaseMessage();
            BaseMessage.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static BaseMessage DeserializeLength(Stream stream, int length)
        {
            BaseMessage instance = new BaseMessage();
            BaseMessage.DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Treats the whole buffer as one message with no length prefix.
        /// </summary>
        internal static BaseMessage Deserialize(byte[] buffer)
        {
            BaseMessage instance = new BaseMessage();
            using (var ms = new MemoryStream(buffer))
                BaseMessage.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an existing instance, so a field missing from the buffer keeps its earlier value.
        /// </summary>
        internal static BaseMessage Deserialize(byte[] buffer, BaseMessage instance)
        {
            using (var ms = new MemoryStream(buffer))
                BaseMessage.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads until ReadByte returns -1, so everything left in the stream is taken as this one
        /// message.
        /// </summary>
        internal static BaseMessage Deserialize(Stream stream, BaseMessage instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // Key byte 10 is (1 << 3) | 2: field 1 with wire type 2, a length-delimited
                    // string.
                    case 10:
                        instance.Event = ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        // Any other key byte is passed with the stream to ReadKey, which yields
                        // the field number and wire type.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                // Unknown fields are skipped by their wire type, so input with
                                // extra fields still parses.
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        internal static BaseMessage DeserializeLengthDelimited(Stream stream, BaseMessage instance)
        {
            // The varint prefix counts the bytes after itself. For example, a prefix of 12 that
            // ends at position 3 gives a limit of 15, and the loop stops once Position reaches 15.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // The stream ended before the limit, so the message is truncated.
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            instance.Event = ProtocolParser.ReadString(stream);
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
                    // Position beyond the limit means the last field ran over the declared length,
                    // and this is rejected rather than accepted.
                    if (stream.Position != limit)
                        throw new ProtocolBufferException("Read past max limit");
                    break;
                }
            }
            return instance;
        }

        internal static BaseMessage DeserializeLength(Stream stream, int length, BaseMessage instance)
        {
            // Same bounded loop as DeserializeLengthDelimited, but the caller supplies the byte
            // count instead of a prefix. The stream must support Position.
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
                        case 10:
                            instance.Event = ProtocolParser.ReadString(stream);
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


        internal static void Serialize(Stream stream, BaseMessage instance)
        {
            var msField = ProtocolParser.Stack.Pop();
            //Event
            {
                // Event is required: a null value throws before any byte is written.
                if (instance.Event == null)
                    throw new ProtocolBufferException("Event is required by the proto specification.");
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Event));
            }
            ProtocolParser.Stack.Push(msField);
        }

        internal static byte[] SerializeToBytes(BaseMessage instance)
        {
            using (var ms = new MemoryStream())
            {
                BaseMessage.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes to an array first because the length prefix must be known before the body is
        /// written.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, BaseMessage instance)
        {
            var data = BaseMessage.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
}
