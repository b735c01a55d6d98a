/*
 * Maps a message of two varint fields, Sid as field 1 and Magic as field 2, to and from the
 * protocol buffer wire format. Deserializing comes in three forms that differ only in where the
 * message ends: at the end of the stream, after a varint length prefix, or after a length the
 * caller supplies. Each form fills a new or given instance. Serialize writes both fields, and
 * SerializeToBytes and SerializeLengthDelimited build on it.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;

namespace Platforms.Zhangyu.Dalrono.Test
{
    internal class PbClose
    {
        public int Sid { get; set; }
        public int Magic { get; set; }

        /// <summary>
        /// Treats all remaining bytes of the stream as one message.
        /// </summary>
        internal static PbClose Deserialize(Stream stream)
        {
            PbClose instance = new PbClose();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint length before the body, as produced by SerializeLengthDelimited.
        /// </summary>
        internal static PbClose DeserializeLengthDelimited(Stream stream)
        {
            PbClose instance = new PbClose();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
		internal static PbClose DeserializeLength(Stream stream, int length)
        {
            PbClose instance = new PbClose();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static PbClose Deserialize(byte[] buffer)
        {
            PbClose instance = new PbClose();
            using (var ms = new MemoryStream(buffer))
            Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Fields found in buffer overwrite the matching values of instance; absent fields keep
        /// their current values.
        /// </summary>
        internal static PbClose Deserialize(byte[] buffer, PbClose instance)
        {
            using (var ms = new MemoryStream(buffer))
            	Deserialize(ms, instance);
            return instance;
        }

        internal static PbClose Deserialize(Stream stream, PbClose instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                // Running out of data at a key boundary ends the message normally.
                if (keyByte == -1)
                    break;
                
                // Key byte 8 is field 1 as a varint and 16 is field 2 as a varint, each being the
                // field number times 8 plus wire type 0.
                switch (keyByte)
                {
                    case 8:
                        // The 64-bit varint is narrowed to int, so a negative Sid serialized as a
                        // sign-extended ulong returns to the same value.
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    default:
                        // Any other key, including the multi-byte keys of fields above 15, is
                        // decoded in full and then either rejected as field 0 or skipped by its
                        // wire type.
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
        
        internal static PbClose DeserializeLengthDelimited(Stream stream, PbClose instance)
        {
            // Turns the prefix into an absolute end position. For a prefix of 4 read from position
            // 0, Position becomes 1 and limit becomes 5.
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
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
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
            // A value ending past the limit means the prefix and the body disagree.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static PbClose DeserializeLength(Stream stream, int length, PbClose instance)
        {
            // Counts from where the stream stands now, so the caller must position it at the start
            // of the body.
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
        
        internal static void Serialize(Stream stream, PbClose instance)
        {
            MemoryStream ms1 = ProtocolParser.Stack.Pop();
            
            // Both fields are written even when zero. A Sid of -1 becomes a ten-byte varint
            // because it is cast to ulong.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Sid);

            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Magic);
            ProtocolParser.Stack.Push(ms1);
        }
        
        internal static byte[] SerializeToBytes(PbClose instance)
        {
			// A fresh MemoryStream collects the output, and ToArray returns just the bytes
			// written.
			using (var ms2 = new MemoryStream())
			{
				Serialize(ms2, instance);
				return ms2.ToArray();
			}
        }
        
		/// <summary>
		/// Writes the length prefix and then the body, matching DeserializeLengthDelimited.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbClose instance)
		{
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
		    stream.Write(data, 0, data.Length);
		}
    }
    
}
