/*
 * Encodes and decodes a record of three fields. GiftId and GiftName are length-delimited byte
 * arrays in fields 2 and 3 (key bytes 18 and 26), and Price is a varint in field 4 (key byte 32).
 * No field 1 is defined, so a key for field 1 is treated as unknown and skipped. The Deserialize
 * overloads share three readers, which stop at end of stream, at a prefixed length, or at a length
 * the caller gives. Serialize requires GiftId, writes GiftName only when it is set, and always
 * writes Price.
 */
namespace Platforms.Quarevio.Proto2 {
  using global::System.IO;
  using global::System.Collections.Generic;

  internal class GiftConfInfo {
    
    /// <summary>
    /// Required on write: Serialize throws if this is null.
    /// </summary>
    byte[] _GiftId;
    internal byte[] GiftId {
      get { return this._GiftId; }
      set { this._GiftId = value; }
    }
    
    /// <summary>
    /// Optional: it is left out of the output when null, and it stays null on read if field 3 is
    /// absent.
    /// </summary>
    byte[] _GiftName;
    internal byte[] GiftName {
      get { return this._GiftName; }
      set { this._GiftName = value; }
    }
    
    /// <summary>
    /// Always written, so a zero price still appears on the wire.
    /// </summary>
    uint _Price;
    internal uint Price {
      get { return this._Price; }
      set { this._Price = value; }
    }
    internal static GiftConfInfo Deserialize(Stream stream) {
      GiftConfInfo instance = new GiftConfInfo();
      Deserialize(stream, instance);
	    return instance;
    }
    
    internal static GiftConfInfo DeserializeLengthDelimited(Stream stream) {
      GiftConfInfo instance = new GiftConfInfo();
      DeserializeLengthDelimited(stream, instance);
	    return instance;
    }
    
    internal static GiftConfInfo DeserializeLength(Stream stream, int length) {
      GiftConfInfo instance = new GiftConfInfo();
      DeserializeLength(stream, length, instance);
	    return instance;
    }
    
    /// <summary>
    /// Parses the whole buffer as one record.
    /// </summary>
    internal static GiftConfInfo Deserialize(byte[] buffer) {
      GiftConfInfo instance = new GiftConfInfo();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    internal static GiftConfInfo Deserialize(byte[] buffer, GiftConfInfo instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Keys 18, 26 and 32 are field number times eight plus wire type (2 for bytes, 0 for varint),
    /// that is 2*8+2, 3*8+2 and 4*8+0. Reading stops without error when the stream ends at a key
    /// boundary.
    /// </summary>
    internal static GiftConfInfo Deserialize(Stream stream, GiftConfInfo instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 18:
            instance.GiftId = ProtocolParser.ReadBytes(stream);
            
            break;
          case 26:
            instance.GiftName = ProtocolParser.ReadBytes(stream);
            
            break;
          case 32:
            instance.Price = ProtocolParser.ReadUInt32(stream);
            
            break;
          default:
            // Every other key is decoded in full here, including field 1 and multi-byte keys.
            // Field 0 throws, and other fields are skipped.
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
    
    internal static GiftConfInfo DeserializeLengthDelimited(Stream stream, GiftConfInfo instance) {
      // The prefix is relative, and adding Position gives the absolute offset where the record
      // must end.
      long length = ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (stream.Position < length) {
        int keyByte = stream.ReadByte();
        // Inside a declared length, end of stream means the data is truncated, so this throws
        // instead of returning a partial record.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 18:
            instance.GiftId = ProtocolParser.ReadBytes(stream);
            
            break;
          case 26:
            instance.GiftName = ProtocolParser.ReadBytes(stream);
            
            break;
          case 32:
            instance.Price = ProtocolParser.ReadUInt32(stream);
            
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
      // For example, a record starting at 4 with a length of 10 must end at exactly 14, so a
      // GiftName whose bytes run to 16 throws here.
      if (stream.Position != length)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    internal static GiftConfInfo DeserializeLength(Stream stream, int length, GiftConfInfo instance) {
      // Applies the same checks as the prefixed reader, but no prefix is read: the record spans
      // exactly length bytes from the current position.
      long finalPosition = stream.Position + length;
      while (stream.Position < finalPosition) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 18:
            instance.GiftId = ProtocolParser.ReadBytes(stream);
            
            break;
          case 26:
            instance.GiftName = ProtocolParser.ReadBytes(stream);
            
            break;
          case 32:
            instance.Price = ProtocolParser.ReadUInt32(stream);
            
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
    
    
    internal static void Serialize(Stream stream, GiftConfInfo instance) {
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      
      // Checked before anything is written, so a missing GiftId leaves the output stream
      // untouched.
      if (instance.GiftId == null)
        throw new ProtocolBufferException("GiftId is required by the proto specification.");
      
      stream.WriteByte(18);
      ProtocolParser.WriteBytes(stream, instance.GiftId);
      
      // Null means the field is absent, while an empty array is still written as key 26 with
      // length 0.
      if (instance.GiftName != null) {
        stream.WriteByte(26);
        ProtocolParser.WriteBytes(stream, instance.GiftName);
      }
      
      stream.WriteByte(32);
      ProtocolParser.WriteUInt32(stream, instance.Price);
      
      ProtocolParser.Stack.Push(memoryStream);
    }
    
    internal static byte[] SerializeToBytes(GiftConfInfo instance) {
      using (MemoryStream stream = new MemoryStream()) {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    internal static void SerializeLengthDelimited(Stream stream, GiftConfInfo instance) {
      // With a 2-byte GiftId, no GiftName and a Price of 5, the body is 18, 2, the two id bytes,
      // 32 and 5, so the prefix written is 6.
      byte[] buffer = GiftConfInfo.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
