/*
 * Reads and writes a message with a single unsigned varint field, Time, as protobuf field 1 (key
 * byte 8 = 1 << 3 | 0). The three readers differ only in framing: until end of stream, after a
 * varint length prefix, or for a caller-given length. The byte[] overloads run through a
 * MemoryStream into the unframed reader. Serialize always emits the key and the value, and the
 * length-delimited writer buffers that output so it can prefix it with its size.
 */
using System.IO;
namespace Platforms.Kuaishou.KuaishouMessage
{
    public class SCWebPipEnded
    {
        /// <summary>
        /// Stays 0 when field 1 is absent; if field 1 repeats, the last value read is kept.
        /// </summary>
        public ulong Time { get; set; }
    
        /// <summary>
        /// Reads until the stream ends, so it suits a stream or buffer that holds just this
        /// message.
        /// </summary>
        public static SCWebPipEnded Deserialize(Stream stream)
        {
            SCWebPipEnded instance = new SCWebPipEnded();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static SCWebPipEnded DeserializeLengthDelimited(Stream stream)
        {
            SCWebPipEnded instance = new SCWebPipEnded();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static SCWebPipEnded DeserializeLength(Stream stream, int length)
        {
            SCWebPipEnded instance = new SCWebPipEnded();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static SCWebPipEnded Deserialize(byte[] buffer)
        {
            SCWebPipEnded instance = new SCWebPipEnded();
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        public static SCWebPipEnded Deserialize(byte[] buffer, SCWebPipEnded instance)
        {
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Ends normally only when ReadByte returns -1 at a key boundary.
        /// </summary>
        public static SCWebPipEnded Deserialize(Stream stream, SCWebPipEnded instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                // Only the exact byte 8 is taken as Time. Field 1 under another wire type, or any
                // other key, is decoded by ReadKey and skipped.
                switch (keyByte)
                {
                    default:
                    	{
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                // Field number 0 cannot occur in valid data, so it is treated as
                                // corruption.
                                case 0:
                                	throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                    	}
                    	break;
                    case 8: 
                    {
                    	instance.Time = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                }
            }
            return instance;
        }
        
        public static SCWebPipEnded DeserializeLengthDelimited(Stream stream, SCWebPipEnded instance)
        {
            // The limit is the prefix value plus the position after the prefix. For example, with
            // bytes 02 08 2A the prefix 2 is read, Position becomes 1 and the limit is 3; key 8
            // and varint 42 then end exactly at 3.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of data before the limit means the body is truncated, so the method
                // throws.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    default:
                    	{
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                	throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                    	}
                    	break;
                    case 8: 
                    {
                    	instance.Time = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                }
            }
            // Catches a value that ends past the limit, which would otherwise consume bytes
            // belonging to whatever follows.
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        public static SCWebPipEnded DeserializeLength(Stream stream, int length, SCWebPipEnded instance)
        {
            // The caller's length is counted from the current Position, and no prefix is read.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    default:
                    	{
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                	throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                    	}
                    	break;
                    case 8: 
                    {
                    	instance.Time = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                }
            }
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Always writes key byte 8 and then Time as a varint, so even Time = 0 produces the two
        /// bytes 08 00.
        /// </summary>
        public static void Serialize(Stream stream, SCWebPipEnded instance)
        {
            var mste_stream = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.Time);
            ProtocolParser.Stack.Push(mste_stream);
        }
        
        /// <summary>
        /// Buffers the output in a fresh MemoryStream and returns a copy of its bytes.
        /// </summary>
        public static byte[] SerializeToBytes(SCWebPipEnded instance)
        {
            using (var stream = new MemoryStream())
            {
            	Serialize(stream, instance);
                return stream.ToArray();
            }
        }
        
        /// <summary>
        /// Prefixes the buffered bytes with their count as a varint. For Time = 42 the output is 02
        /// 08 2A, which DeserializeLengthDelimited reads back.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, SCWebPipEnded instance)
        {
            byte[] bytes = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
        
    }
    
}
