/*
 * Encodes and decodes a package that pairs a required Uuid (field 1) with a repeated field 2 of
 * raw byte arrays, in protocol buffer wire format. Each field 2 entry is kept as an opaque byte
 * array, and nothing here decodes its contents. Reading funnels into three loops that stop at the
 * end of the stream, at a length prefix, or at a caller-given length. Writing goes through
 * Serialize, and SerializeToBytes and SerializeLengthDelimited wrap it.
 */
using System.Collections.Generic;
using System.IO;

namespace Platforms.Quarevio.Proto2
{
    internal class SendBroadcastPkg
    {
        internal static SendBroadcastPkg Deserialize(Stream stream)
        {
            SendBroadcastPkg instance = new SendBroadcastPkg();
            SendBroadcastPkg.Deserialize(stream, instance);
            return instance;
        }

        internal static SendBroadcastPkg DeserializeLengthDelimited(Stream stream)
        {
            SendBroadcastPkg instance = new SendBroadcastPkg();
            SendBroadcastPkg.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static SendBroadcastPkg DeserializeLength(Stream stream, int length)
        {
            SendBroadcastPkg instance = new SendBroadcastPkg();
            SendBroadcastPkg.DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static SendBroadcastPkg Deserialize(byte[] buffer)
        {
            SendBroadcastPkg instance = new SendBroadcastPkg();
            using (MemoryStream stream = new MemoryStream(buffer))
                SendBroadcastPkg.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Decodes into an existing instance. Field 2 entries are appended to any list it already
        /// holds.
        /// </summary>
        internal static SendBroadcastPkg Deserialize(byte[] buffer, SendBroadcastPkg instance)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
                SendBroadcastPkg.Deserialize(stream, instance);
            return instance;
        }

        internal static SendBroadcastPkg Deserialize(Stream stream, SendBroadcastPkg instance)
        {
            // Creates the list before reading so that input with no field 2 yields an empty list,
            // not null.
            if (instance.BroadcastMsg == null)
                instance.BroadcastMsg = new List<byte[]>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte != -1)
                {
                    // 10 is field 1 and 18 is field 2, both length-delimited. Each 18 appends one
                    // entry, keeping both order and duplicates, while a second 10 overwrites Uuid.
                    switch (keyByte)
                    {
                        case 10:
                            instance.Uuid = ProtocolParser.ReadBytes(stream);
                            continue;
                        case 18:
                            instance.BroadcastMsg.Add(ProtocolParser.ReadBytes(stream));
                            continue;
                        default:
                            // Unmatched keys are decoded and their values skipped so that later
                            // fields still line up.
                            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    // A field number of 0 means the bytes are not a valid key, so
                                    // decoding stops.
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

        internal static SendBroadcastPkg DeserializeLengthDelimited(Stream stream, SendBroadcastPkg instance)
        {
            if (instance.BroadcastMsg == null)
                instance.BroadcastMsg = new List<byte[]>();
            // The limit is absolute. A prefix of 20 read at position 0 leaves Position at 1 and
            // sets the limit at 21.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = length + stream.Position;
            while (true)
            {
                // Stops at the limit. EndOfStreamException is thrown if the data ends before it.
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        switch (keyByte)
                        {
                            case 10:
                                instance.Uuid = ProtocolParser.ReadBytes(stream);
                                continue;
                            case 18:
                                instance.BroadcastMsg.Add(ProtocolParser.ReadBytes(stream));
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
            // Throws if the last field's value crossed the limit.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static SendBroadcastPkg DeserializeLength(Stream stream, int length, SendBroadcastPkg instance)
        {
            if (instance.BroadcastMsg == null)
                instance.BroadcastMsg = new List<byte[]>();
            // The length comes from the caller, and the loop is bounded exactly as in the prefixed
            // variant.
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
                            case 10:
                                instance.Uuid = ProtocolParser.ReadBytes(stream);
                                continue;
                            case 18:
                                instance.BroadcastMsg.Add(ProtocolParser.ReadBytes(stream));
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

        internal static void Serialize(Stream stream, SendBroadcastPkg instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // Uuid is checked before any byte is written, so a null value throws without partial
            // output. Decoding does not require field 1, so a decoded package without it fails
            // here.
            if (instance.Uuid == null)
                throw new ProtocolBufferException("Uuid is required by the proto specification.");
            stream.WriteByte(10);
            ProtocolParser.WriteBytes(stream, instance.Uuid);
            if (instance.BroadcastMsg != null)
            {
                // Each entry is written as key 18 plus WriteBytes, in list order, so decoding
                // returns the entries in the same order. A Uuid of 2 bytes with entries of 3 and 0
                // bytes gives 0A 02 plus 2 bytes, then 12 03 plus 3 bytes, then 12 00: 11 bytes in
                // all.
                foreach (byte[] bytes in instance.BroadcastMsg)
                {
                    stream.WriteByte(18);
                    ProtocolParser.WriteBytes(stream, bytes);
                }
            }
            ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Returns a new array with the encoded package.
        /// </summary>
        internal static byte[] SerializeToBytes(SendBroadcastPkg instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SendBroadcastPkg.Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Prefixes the encoded size so that DeserializeLengthDelimited knows where the package
        /// ends.
        /// </summary>
        internal static void SerializeLengthDelimited(Stream stream, SendBroadcastPkg instance)
        {
            byte[] bytes = SendBroadcastPkg.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Required field 1, checked only for null when writing.
        /// </summary>
        internal byte[] Uuid { get; set; }

        /// <summary>
        /// Repeated field 2. Its elements are stored as byte arrays, not as BroadcastMsg objects,
        /// even though the property shares that class's name.
        /// </summary>
        internal List<byte[]> BroadcastMsg { get; set; }
    }
}
