/*
 * Carries one unsigned value, Time, encoded as protobuf field 1 with the varint wire type. It
 * offers an unframed reader that stops at end of stream, a length-prefixed reader and a reader
 * bounded by a caller-supplied length. It also has writers for raw and length-prefixed output.
 * Every entry point leads into one of the three reading loops or into Serialize.
 */
using System.IO;
namespace Platforms.Kuaishou.KuaishouMessage
{
    public class SCWebPipStarted
    {
        /// <summary>
        /// Defaults to 0. Serialize writes it whether or not it was ever set, so an unset value and
        /// 0 look the same on the wire.
        /// </summary>
        public ulong Time { get; set; }
    
        public static SCWebPipStarted Deserialize(Stream stream)
        {
            SCWebPipStarted instance = new SCWebPipStarted();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Leaves the stream just past this message, so several prefixed messages can be read back
        /// to back.
        /// </summary>
        public static SCWebPipStarted DeserializeLengthDelimited(Stream stream)
        {
            SCWebPipStarted instance = new SCWebPipStarted();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// The length counts body bytes only.
        /// </summary>
        public static SCWebPipStarted DeserializeLength(Stream stream, int length)
        {
            SCWebPipStarted instance = new SCWebPipStarted();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static SCWebPipStarted Deserialize(byte[] buffer)
        {
            SCWebPipStarted instance = new SCWebPipStarted();
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Fills a caller-supplied instance; Time is overwritten only if the buffer contains field
        /// 1.
        /// </summary>
        public static SCWebPipStarted Deserialize(byte[] buffer, SCWebPipStarted instance)
        {
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        public static SCWebPipStarted Deserialize(Stream stream, SCWebPipStarted instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                // Matches the whole key byte, where 8 = field 1 << 3 | wire type 0.
                switch (keyByte)
                {
                    default:
                    	{
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Other field numbers are skipped by their wire type, so data carrying
                            // extra fields still reads, with those fields dropped.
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
            return instance;
        }
        
        public static SCWebPipStarted DeserializeLengthDelimited(Stream stream, SCWebPipStarted instance)
        {
            // The prefix is read as a varint, and the limit marks where this message's body ends.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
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
            // Position must land exactly on the limit; being past it means the last value overran
            // the declared length.
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        public static SCWebPipStarted DeserializeLength(Stream stream, int length, SCWebPipStarted instance)
        {
            // For example, Position 10 and length 2 give a limit of 12, which is enough for key 8
            // plus a one-byte varint.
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
        /// The output is key 8 followed by the varint of Time. For example, 300 is written as 08 AC
        /// 02: the low seven bits give 0x2C, plus the continuation bit makes 0xAC, and the
        /// remaining bits give 0x02.
        /// </summary>
        public static void Serialize(Stream stream, SCWebPipStarted instance)
        {
            var msti_stream = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.Time);
            ProtocolParser.Stack.Push(msti_stream);
        }
        
        public static byte[] SerializeToBytes(SCWebPipStarted instance)
        {
            using (var stream = new MemoryStream())
            {
            	Serialize(stream, instance);
                return stream.ToArray();
            }
        }
        
        /// <summary>
        /// The length prefix is the size of SerializeToBytes' array. For Time = 300 the output is
        /// 03 08 AC 02.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, SCWebPipStarted instance)
        {
            byte[] bytes = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
        
    }
    
}
