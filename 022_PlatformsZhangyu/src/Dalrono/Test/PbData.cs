/*
 * Maps a message to and from the protocol buffer wire format, with Sid (field 1, varint), Magic
 * (field 2, varint) and a Data byte array (field 3, length-delimited). Deserialize reads until the
 * stream ends, DeserializeLengthDelimited first reads a varint byte count, and DeserializeLength
 * takes the count from the caller. Each sets the fields on a new or given instance. Serialize
 * writes the fields in field order and skips Data when it is null; SerializeToBytes and
 * SerializeLengthDelimited wrap it.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;

namespace Platforms.Zhangyu.Dalrono.Test
{
    internal class PbData
    {
        public int Sid { get; set; }
        public int Magic { get; set; }
        /// <summary>
        /// Stays null after deserializing when field 3 never appears. When the field appears more
        /// than once, the last occurrence wins.
        /// </summary>
        public byte[] Data { get; set; }

        internal static PbData Deserialize(Stream stream)
        {
            PbData instance = new PbData();
            Deserialize(stream, instance);
            return instance;
        }
        
        internal static PbData DeserializeLengthDelimited(Stream stream)
        {
            PbData instance = new PbData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
		internal static PbData DeserializeLength(Stream stream, int length)
        {
            PbData instance = new PbData();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Wraps buffer in a MemoryStream so the whole array is read as one message.
        /// </summary>
        internal static PbData Deserialize(byte[] buffer)
        {
            PbData instance = new PbData();
            using (var ms = new MemoryStream(buffer))
            Deserialize(ms, instance);
            return instance;
        }
        
        internal static PbData Deserialize(byte[] buffer, PbData instance)
        {
            using (var ms = new MemoryStream(buffer))
            	Deserialize(ms, instance);
            return instance;
        }

        internal static PbData Deserialize(Stream stream, PbData instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                // A clean end of stream between fields finishes the message.
                if (keyByte == -1)
                    break;
                
                switch (keyByte)
                {
                    case 8:
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    // 26 is field 3 with wire type 2 (3*8 + 2): a varint length followed by that
                    // many bytes, which ReadBytes reads.
                    case 26:
                        // Assignment replaces any earlier Data rather than joining the two.
                        instance.Data = ProtocolParser.ReadBytes(stream);
                        break;
                    default:
                        // Keys not matched above are decoded in full; field 0 is rejected and any
                        // other field is skipped by its wire type.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            return instance;
        }
        
        internal static PbData DeserializeLengthDelimited(Stream stream, PbData instance)
        {
            // The prefix plus the position just after it gives the absolute end. A prefix of 10
            // read at position 0 gives a limit of 11.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
				int keyByte = stream.ReadByte();
				// Hitting the end inside the limit means fewer bytes arrived than the prefix
				// promised.
				if (keyByte == -1)
					throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 26:
                        instance.Data = ProtocolParser.ReadBytes(stream);
                        break;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            // A Position beyond the limit means the last field overran the declared size.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static PbData DeserializeLength(Stream stream, int length, PbData instance)
        {
            // Measured from the current position; no prefix is consumed here.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 26:
                        instance.Data = ProtocolParser.ReadBytes(stream);
                        break;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        internal static void Serialize(Stream stream, PbData instance)
        {
            MemoryStream ms1 = ProtocolParser.Stack.Pop();
            
            // Sid and Magic are always written, including when they are zero.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Sid);

            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Magic);
            // A null Data is left off the wire and so reads back as null. An empty array is still
            // written, as key 26 followed by length 0.
            if(instance.Data != null)
            {

            stream.WriteByte(26);
            ProtocolParser.WriteBytes(stream, instance.Data);
            }
            ProtocolParser.Stack.Push(ms1);
        }
        
        internal static byte[] SerializeToBytes(PbData instance)
        {
			// Serializes into a fresh stream and copies out only the bytes written.
			using (var ms2 = new MemoryStream())
			{
				Serialize(ms2, instance);
				return ms2.ToArray();
			}
        }
        
		/// <summary>
		/// Writes a varint length and then the body bytes, as DeserializeLengthDelimited expects.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbData instance)
		{
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
		    stream.Write(data, 0, data.Length);
		}
    }
    
}
