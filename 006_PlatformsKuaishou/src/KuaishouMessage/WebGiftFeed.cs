using System.IO;
namespace Platforms.Kuaishou.KuaishouMessage
{
    /// <summary>
    /// One gift entry in a feed push. Fields (chosen, see README): 1 User (embedded
    /// SimpleUserInfo), 2 GiftId (varint), 3 BatchSize (varint).
    /// </summary>
    public class WebGiftFeed
    {
        public SimpleUserInfo User { get; set; }
        public ulong GiftId { get; set; }
        public ulong BatchSize { get; set; }
    
        public static WebGiftFeed DeserializeLengthDelimited(Stream stream)
        {
            WebGiftFeed instance = new WebGiftFeed();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static WebGiftFeed DeserializeLengthDelimited(Stream stream, WebGiftFeed instance)
        {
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
                    	if(instance.User == null)
                    		instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    	else
                    		SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                    	break;
                    }
                    case 16: {
                    	instance.GiftId = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 24: {
                    	instance.BatchSize = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                }
            }
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        public static void Serialize(Stream stream, WebGiftFeed instance)
        {
            if (instance.User != null)
            {
                stream.WriteByte(10);
                SimpleUserInfo.SerializeLengthDelimited(stream, instance.User);
            }
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, instance.GiftId);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, instance.BatchSize);
        }
        
    }
    
}
