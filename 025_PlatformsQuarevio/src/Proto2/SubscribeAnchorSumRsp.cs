/*
 * Encodes and decodes a reply of two unsigned 32-bit varints, Result in field 1 (key byte 8) and
 * Sum in field 2 (key byte 16). The Deserialize overloads create or fill an instance and pass the
 * stream to one of three loops. Those loops end at end of stream, at a prefixed length, or at a
 * length the caller gives, and each skips fields it does not know. Serialize writes both fields
 * every time, and SerializeLengthDelimited puts the body's byte length in front of it. The wire
 * layout matches GetRoomCollectCntRsp field for field.
 */
namespace Platforms.Quarevio.Proto2 {
  using global::System.IO;
  using global::System.Collections.Generic;

  internal class SubscribeAnchorSumRsp {
    
    /// <summary>
    /// An unsigned status value written and read as a varint; no values are interpreted here.
    /// </summary>
    uint _Result;
    internal uint Result {
      get { return this._Result; }
      set { this._Result = value; }
    }
    
    /// <summary>
    /// Unsigned 32-bit, so values up to 4294967295 fit, and a varint of that size takes five bytes.
    /// </summary>
    uint _Sum;
    internal uint Sum {
      get { return this._Sum; }
      set { this._Sum = value; }
    }
    internal static SubscribeAnchorSumRsp Deserialize(Stream stream) {
      SubscribeAnchorSumRsp instance = new SubscribeAnchorSumRsp();
      Deserialize(stream, instance);
	    return instance;
    }
    
    internal static SubscribeAnchorSumRsp DeserializeLengthDelimited(Stream stream) {
      SubscribeAnchorSumRsp instance = new SubscribeAnchorSumRsp();
      DeserializeLengthDelimited(stream, instance);
	    return instance;
    }
    
    internal static SubscribeAnchorSumRsp DeserializeLength(Stream stream, int length) {
      SubscribeAnchorSumRsp instance = new SubscribeAnchorSumRsp();
      DeserializeLength(stream, length, instance);
	    return instance;
    }
    
    /// <summary>
    /// Treats the whole array as one message.
    /// </summary>
    internal static SubscribeAnchorSumRsp Deserialize(byte[] buffer) {
      SubscribeAnchorSumRsp instance = new SubscribeAnchorSumRsp();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    internal static SubscribeAnchorSumRsp Deserialize(byte[] buffer, SubscribeAnchorSumRsp instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Key bytes 8 and 16 are fields 1 and 2 with wire type 0. A missing field leaves whatever the
    /// instance already held.
    /// </summary>
    internal static SubscribeAnchorSumRsp Deserialize(Stream stream, SubscribeAnchorSumRsp instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            
            break;
          case 16:
            instance.Sum = ProtocolParser.ReadUInt32(stream);
            
            break;
          default:
            // Keys not matched above are decoded in full. Field 0 is rejected, and anything else
            // is skipped according to its wire type.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
          	}
        	break;
        }
      }
      return instance;
    }
    
    internal static SubscribeAnchorSumRsp DeserializeLengthDelimited(Stream stream, SubscribeAnchorSumRsp instance) {
      // The prefix plus the current Position gives the absolute end, which is why the stream must
      // support Position.
      long length = ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (stream.Position < length) {
        int keyByte = stream.ReadByte();
        // Running out of data before the declared end is treated as truncation.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            
            break;
          case 16:
            instance.Sum = ProtocolParser.ReadUInt32(stream);
            
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
          	}
        	break;
        }
      }
      // A field that overruns the end fails here. With a start of 0 and a length of 3, the Sum
      // varint begins at byte 3 and ends Position at 4, so the message throws.
      if (stream.Position != length)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    internal static SubscribeAnchorSumRsp DeserializeLength(Stream stream, int length, SubscribeAnchorSumRsp instance) {
      // Applies the same bounds check as the prefixed reader, with the length supplied by the
      // caller.
      long finalPosition = stream.Position + length;
      while (stream.Position < finalPosition) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            
            break;
          case 16:
            instance.Sum = ProtocolParser.ReadUInt32(stream);
            
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
          	}
        	break;
        }
      }
      if (stream.Position != finalPosition)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    
    internal static void Serialize(Stream stream, SubscribeAnchorSumRsp instance) {
      
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      
      // Written unconditionally, so a zero Result still takes two bytes.
      stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Result);
      
      // Sum follows Result in field order, but the readers accept either order because they match
      // by key.
      stream.WriteByte(16);
      ProtocolParser.WriteUInt32(stream, instance.Sum);
      
      ProtocolParser.Stack.Push(memoryStream);
    }
    
    internal static byte[] SerializeToBytes(SubscribeAnchorSumRsp instance) {
      using (MemoryStream stream = new MemoryStream()) {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    internal static void SerializeLengthDelimited(Stream stream, SubscribeAnchorSumRsp instance) {
      // The body is built first so its length can be written ahead of it. For a Result of 0 and a
      // Sum of 300, the body is 8, 0, 16 plus two bytes for 300, giving a prefix of 5.
      byte[] buffer = SubscribeAnchorSumRsp.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
