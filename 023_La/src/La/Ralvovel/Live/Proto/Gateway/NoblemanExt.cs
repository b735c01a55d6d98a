/*
 * Reads and writes a record of five integers in the protocol buffers wire format, using the
 * SilentOrbit ProtocolParser helpers. Every public Deserialize overload ends up in ReadField. It
 * gets there either through a loop that runs to the end of the stream or through ReadUntil, which
 * stops at a byte limit taken from a length prefix or from a length the caller gives. ReadField
 * matches the whole single-byte key to set a property; for any other key it parses the key and
 * skips its payload. Serialize writes the five fields as varints, and SerializeLengthDelimited
 * puts the output's byte length in front so the record can be embedded in another message.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
    public class NoblemanExt
    {
        private int _level;
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _endTime;
        public int EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private int _roomHide;
        public int RoomHide
        {
            get { return _roomHide; }
            set { _roomHide = value; }
        }
        private int _status;
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _weight;
        public int Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        public static NoblemanExt Deserialize(Stream stream)
        {
            NoblemanExt instance = new NoblemanExt();
            Deserialize(stream, instance);
            return instance;
        }

        public static NoblemanExt DeserializeLengthDelimited(Stream stream)
        {
            NoblemanExt instance = new NoblemanExt();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static NoblemanExt DeserializeLength(Stream stream, int length)
        {
            NoblemanExt instance = new NoblemanExt();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static NoblemanExt Deserialize(byte[] buffer)
        {
            return Deserialize(buffer, new NoblemanExt());
        }

        public static NoblemanExt Deserialize(byte[] buffer, NoblemanExt instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                Deserialize(memoryStream, instance);
            }
            return instance;
        }

        /// <summary>
        /// Reads keys until ReadByte returns -1, so the rest of the stream is taken as one message.
        /// Fields absent from the stream keep the values instance already had, and a repeated key
        /// overwrites the earlier value.
        /// </summary>
        public static NoblemanExt Deserialize(Stream stream, NoblemanExt instance)
        {
            int keyByte;
            while ((keyByte = stream.ReadByte()) != -1)
            {
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static NoblemanExt DeserializeLengthDelimited(Stream stream, NoblemanExt instance)
        {
            // The varint length counts only the bytes after the prefix, so it is added to the
            // position after the prefix is read: a prefix of 10 that ends at position 5 gives a
            // limit of 15.
            long limit = ProtocolParser.ReadUInt32(stream) + stream.Position;
            return ReadUntil(stream, limit, instance);
        }

        public static NoblemanExt DeserializeLength(Stream stream, int length, NoblemanExt instance)
        {
            return ReadUntil(stream, stream.Position + length, instance);
        }

        private static NoblemanExt ReadUntil(Stream stream, long limit, NoblemanExt instance)
        {
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, keyByte, instance);
            }
            // A field whose value runs over the limit leaves Position beyond it, and that is
            // reported as an error.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, int keyByte, NoblemanExt instance)
        {
            switch (keyByte)
            {
                // Each key byte is the field number shifted left by three, with wire type 0
                // (varint) in the low bits, so 8 is field 1 and 40 is field 5. The varint is read
                // as 64 bits and truncated to int.
                case 8:
                    instance.Level = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 16:
                    instance.EndTime = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 24:
                    instance.RoomHide = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 32:
                    instance.Status = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 40:
                    instance.Weight = (int)ProtocolParser.ReadUInt64(stream);
                    return;
            }

            // Any other first byte may start a multi-byte key, so ReadKey finishes reading it.
            // Field 0 cannot occur in valid data, and other unknown fields are skipped according
            // to their wire type.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }

        public static void Serialize(Stream stream, NoblemanExt instance)
        {
            // All five fields are written even when zero, in ascending field order.
            WriteInt(stream, 8, instance.Level);
            WriteInt(stream, 16, instance.EndTime);
            WriteInt(stream, 24, instance.RoomHide);
            WriteInt(stream, 32, instance.Status);
            WriteInt(stream, 40, instance.Weight);
        }

        private static void WriteInt(Stream stream, uint tag, int value)
        {
            ProtocolParser.WriteUInt32(stream, tag);
            // Casting a negative int to ulong sign-extends it, so it becomes a ten-byte varint
            // that the (int) cast in ReadField turns back into the same value.
            ProtocolParser.WriteUInt64(stream, (ulong)value);
        }

        public static byte[] SerializeToBytes(NoblemanExt instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, NoblemanExt instance)
        {
            // The message is first built in a separate array because its byte length must be
            // written before its contents.
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
}
