/*
 * Reads and writes one like entry in protobuf form: string Id (field 1), a nested SimpleUserInfo
 * User (field 2), a varint SortRank (field 3) and a string DeviceHash (field 4). SCWebFeedPush
 * reads each of its like-list entries through DeserializeLengthDelimited here and writes them
 * through Serialize, so the framing used by both must stay in step. The three readers share one
 * field switch and differ only in how they find the end. Serialize nests User through a scratch
 * buffer borrowed from ProtocolParser.Stack.
 */
using System.IO;
using System.Text;
namespace Platforms.Kuaishou.KuaishouMessage
{
    public class WebLikeFeed
    {
        public string Id { get; set; }
        /// <summary>
        /// A nested message that is null until field 2 is read; Serialize skips it when null.
        /// </summary>
        public SimpleUserInfo User { get; set; }
        /// <summary>
        /// Varint field 3, which defaults to 0 and is always written.
        /// </summary>
        public ulong SortRank { get; set; }
        public string DeviceHash { get; set; }
    
        /// <summary>
        /// Unframed: reads until the end of the stream.
        /// </summary>
        public static WebLikeFeed Deserialize(Stream stream)
        {
            WebLikeFeed instance = new WebLikeFeed();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// This is the entry point SCWebFeedPush uses for its field 8 entries. It consumes the
        /// prefix and exactly the body it announces.
        /// </summary>
        public static WebLikeFeed DeserializeLengthDelimited(Stream stream)
        {
            WebLikeFeed instance = new WebLikeFeed();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static WebLikeFeed DeserializeLength(Stream stream, int length)
        {
            WebLikeFeed instance = new WebLikeFeed();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static WebLikeFeed Deserialize(byte[] buffer)
        {
            WebLikeFeed instance = new WebLikeFeed();
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        public static WebLikeFeed Deserialize(byte[] buffer, WebLikeFeed instance)
        {
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// No lists need preparing here, since every field is a single value.
        /// </summary>
        public static WebLikeFeed Deserialize(Stream stream, WebLikeFeed instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                // Key bytes 10 and 34 are the length-delimited fields 1 and 4, 18 is the nested
                // field 2, and 24 is varint field 3.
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
                    case 10: {
                    	instance.Id = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    // When User already exists, the nested data is read into that object instead
                    // of replacing it. So a second field 2 in the stream, or a caller-supplied
                    // instance, keeps the same User object.
                    case 18: {
                    	if(instance.User == null)
                    		instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    	else
                    		SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                    	break;
                    }
                    case 24: {
                    	instance.SortRank = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 34: {
                    	instance.DeviceHash = ProtocolParser.ReadString(stream);
                    	break;
                    }
                }
            }
            return instance;
        }
        
        public static WebLikeFeed DeserializeLengthDelimited(Stream stream, WebLikeFeed instance)
        {
            // The limit is the prefix value plus Position after the prefix. For example, a
            // one-byte prefix of 20 read at position 100 gives a limit of 121.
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
                    case 10: {
                    	instance.Id = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    // The nested User carries its own prefix, so its reader stops at its own end
                    // while this loop keeps checking against the outer limit.
                    case 18: {
                    	if(instance.User == null)
                    		instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    	else
                    		SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                    	break;
                    }
                    case 24: {
                    	instance.SortRank = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 34: {
                    	instance.DeviceHash = ProtocolParser.ReadString(stream);
                    	break;
                    }
                }
            }
            // A nested User or string whose length runs past this entry's limit trips this check.
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Bounded by a caller-given length instead of a prefix; the field rules match the other
        /// readers.
        /// </summary>
        public static WebLikeFeed DeserializeLength(Stream stream, int length, WebLikeFeed instance)
        {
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
                    case 10: {
                    	instance.Id = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 18: {
                    	if(instance.User == null)
                    		instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    	else
                    		SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                    	break;
                    }
                    case 24: {
                    	instance.SortRank = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 34: {
                    	instance.DeviceHash = ProtocolParser.ReadString(stream);
                    	break;
                    }
                }
            }
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Writes fields 1 to 4 in order. Null strings and a null User are left out, and SortRank
        /// is always written.
        /// </summary>
        public static void Serialize(Stream stream, WebLikeFeed instance)
        {
            // The scratch buffer holds the serialized User so its length can be written before it.
            var mswl_stream = ProtocolParser.Stack.Pop();
            if(instance.Id != null)
            {
            	stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Id));
            }
            if (instance.User != null)
            {
                stream.WriteByte(18);
                // The reset is needed because buffers go back on the shared stack with their last
                // contents, as SCWebFeedPush.Serialize leaves them, so this one may still hold
                // another message's bytes.
                mswl_stream.SetLength(0L);
                SimpleUserInfo.Serialize(mswl_stream, instance.User);
                // The byte count of the nested User becomes its length prefix.
                uint key = (uint)mswl_stream.Length;
                ProtocolParser.WriteUInt32(stream, key);
                mswl_stream.WriteTo(stream);
            }
            // Key 24 plus a varint, so a SortRank of 0 still costs two bytes.
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, instance.SortRank);
            if(instance.DeviceHash != null)
            {
            	stream.WriteByte(34);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DeviceHash));
            }
            // Returns the buffer to the stack for later Serialize calls.
            ProtocolParser.Stack.Push(mswl_stream);
        }
        
        /// <summary>
        /// SerializeLengthDelimited uses this to learn the byte count before writing the prefix.
        /// </summary>
        public static byte[] SerializeToBytes(WebLikeFeed instance)
        {
            using (var stream = new MemoryStream())
            {
            	Serialize(stream, instance);
                return stream.ToArray();
            }
        }
        
        /// <summary>
        /// Writes the varint length and then the bytes, the same framing SCWebFeedPush.Serialize
        /// builds by hand for each like entry.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, WebLikeFeed instance)
        {
            byte[] bytes = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
        
    }
    
}
