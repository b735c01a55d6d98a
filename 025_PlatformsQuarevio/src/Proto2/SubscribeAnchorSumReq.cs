/*
 * Carries a single required byte-array field, ArtistId, encoded as protocol buffer field 1 with
 * the length-delimited wire type (key byte 10). Reading goes through Deserialize overloads that
 * create or fill an instance. Each one delegates to one of three loops, bounded by end of stream,
 * by a length prefix, or by a length the caller passes. Writing goes through Serialize, which
 * throws on a null ArtistId, and the byte-array and length-prefixed forms build on it. The wire
 * layout is identical to GetArtistIncomeReq, so the bytes alone do not tell the two apart.
 */
namespace Platforms.Quarevio.Proto2 {
  using global::System.IO;
  using global::System.Collections.Generic;

  internal class SubscribeAnchorSumReq {
    
    /// <summary>
    /// Stays null after reading a message that lacks field 1, and such an instance cannot be
    /// serialized again.
    /// </summary>
    byte[] _ArtistId;
    internal byte[] ArtistId {
      get { return this._ArtistId; }
      set { this._ArtistId = value; }
    }
    internal static SubscribeAnchorSumReq Deserialize(Stream stream) {
      SubscribeAnchorSumReq instance = new SubscribeAnchorSumReq();
      Deserialize(stream, instance);
	    return instance;
    }
    
    /// <summary>
    /// Reads a length prefix and then exactly that many bytes, leaving the stream at the next
    /// message.
    /// </summary>
    internal static SubscribeAnchorSumReq DeserializeLengthDelimited(Stream stream) {
      SubscribeAnchorSumReq instance = new SubscribeAnchorSumReq();
      DeserializeLengthDelimited(stream, instance);
	    return instance;
    }
    
    /// <summary>
    /// Used for a body whose size the caller already knows; no prefix is read.
    /// </summary>
    internal static SubscribeAnchorSumReq DeserializeLength(Stream stream, int length) {
      SubscribeAnchorSumReq instance = new SubscribeAnchorSumReq();
      DeserializeLength(stream, length, instance);
	    return instance;
    }
    
    internal static SubscribeAnchorSumReq Deserialize(byte[] buffer) {
      SubscribeAnchorSumReq instance = new SubscribeAnchorSumReq();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Values already in instance are kept unless the buffer carries that field.
    /// </summary>
    internal static SubscribeAnchorSumReq Deserialize(byte[] buffer, SubscribeAnchorSumReq instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Key byte 10 is 1*8+2, and a repeated ArtistId replaces the earlier one. The loop only ends
    /// at end of stream, so any bytes after this message are parsed as fields of it.
    /// </summary>
    internal static SubscribeAnchorSumReq Deserialize(Stream stream, SubscribeAnchorSumReq instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 10:
            instance.ArtistId = ProtocolParser.ReadBytes(stream);
            
            break;
          default:
            // Multi-byte and unrecognised keys are decoded here. Field 0 signals corrupt data, and
            // any other field is skipped.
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
    
    internal static SubscribeAnchorSumReq DeserializeLengthDelimited(Stream stream, SubscribeAnchorSumReq instance) {
      // The relative length plus the current Position gives an absolute end, so the stream must
      // support Position.
      long length = ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (stream.Position < length) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.ArtistId = ProtocolParser.ReadBytes(stream);
            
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
      // Position beyond the end means the last field overran the declared length.
      if (stream.Position != length)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    internal static SubscribeAnchorSumReq DeserializeLength(Stream stream, int length, SubscribeAnchorSumReq instance) {
      // With a length of 0 no bytes are read and the instance comes back unchanged.
      long finalPosition = stream.Position + length;
      while (stream.Position < finalPosition) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.ArtistId = ProtocolParser.ReadBytes(stream);
            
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
    
    
    internal static void Serialize(Stream stream, SubscribeAnchorSumReq instance) {
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      
      // Throwing before the key byte is written keeps a rejected message from leaving partial
      // output.
      if (instance.ArtistId == null)
        throw new ProtocolBufferException("ArtistId is required by the proto specification.");
      
      stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.ArtistId);
      
      ProtocolParser.Stack.Push(memoryStream);
    }
    
    internal static byte[] SerializeToBytes(SubscribeAnchorSumReq instance) {
      using (MemoryStream stream = new MemoryStream()) {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    internal static void SerializeLengthDelimited(Stream stream, SubscribeAnchorSumReq instance) {
      // The body has to be built before the prefix, because the prefix is the body's length. In
      // standard encoding an empty ArtistId gives a body of 10, 0 and a prefix of 2.
      byte[] buffer = SubscribeAnchorSumReq.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
