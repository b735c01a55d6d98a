/*
 * Encodes and decodes a message holding one byte-array field, ArtistId, in protocol buffer wire
 * format as field 1 with the length-delimited wire type (key byte 10). The static Deserialize
 * overloads either create a new instance or fill one the caller passes. All of them feed one of
 * three stream readers, which stop at end of stream, at a length read from a prefix, or after a
 * byte count the caller gives. Serialize writes the single field and rejects a null ArtistId, and
 * SerializeToBytes and SerializeLengthDelimited build on it.
 */
namespace Platforms.Quarevio.Proto2 {
  using global::System.IO;
  using global::System.Collections.Generic;

  internal class GetArtistIncomeReq {
    
    /// <summary>
    /// Null until it is set or read from a stream, and Serialize throws while it is still null.
    /// </summary>
    byte[] _ArtistId;
    internal byte[] ArtistId {
      get { return this._ArtistId; }
      set { this._ArtistId = value; }
    }
    /// <summary>
    /// Reads until the stream reports its end; the two-argument overload shows how fields are
    /// matched.
    /// </summary>
    internal static GetArtistIncomeReq Deserialize(Stream stream) {
      GetArtistIncomeReq instance = new GetArtistIncomeReq();
      Deserialize(stream, instance);
	    return instance;
    }
    
    internal static GetArtistIncomeReq DeserializeLengthDelimited(Stream stream) {
      GetArtistIncomeReq instance = new GetArtistIncomeReq();
      DeserializeLengthDelimited(stream, instance);
	    return instance;
    }
    
    internal static GetArtistIncomeReq DeserializeLength(Stream stream, int length) {
      GetArtistIncomeReq instance = new GetArtistIncomeReq();
      DeserializeLength(stream, length, instance);
	    return instance;
    }
    
    /// <summary>
    /// Wraps the buffer in a MemoryStream so the whole array is parsed as one message.
    /// </summary>
    internal static GetArtistIncomeReq Deserialize(byte[] buffer) {
      GetArtistIncomeReq instance = new GetArtistIncomeReq();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Fills the given instance, so a field absent from buffer keeps the value it already had.
    /// </summary>
    internal static GetArtistIncomeReq Deserialize(byte[] buffer, GetArtistIncomeReq instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads one byte at a time. A key byte of 10 (field 1 times eight plus wire type 2) is taken
    /// as ArtistId, and a later repeat of that key overwrites the earlier value. End of stream at a
    /// key boundary ends the message without error.
    /// </summary>
    internal static GetArtistIncomeReq Deserialize(Stream stream, GetArtistIncomeReq instance) {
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
            // Any other key is decoded in full here, including multi-byte keys for field numbers
            // of 16 and up. Field 0 is never valid, and other unknown fields are skipped.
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
    
    internal static GetArtistIncomeReq DeserializeLengthDelimited(Stream stream, GetArtistIncomeReq instance) {
      // The prefix gives the body size, and adding the current Position turns it into an absolute
      // end offset, which needs a stream that supports Position.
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
      // A field that runs across the end offset leaves Position beyond it. With a start of 10 and
      // a length of 5 the end is 15, so a last field ending at 17 throws here.
      if (stream.Position != length)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    internal static GetArtistIncomeReq DeserializeLength(Stream stream, int length, GetArtistIncomeReq instance) {
      // Works like the length-delimited reader, but the caller supplies the byte count instead of
      // it being read from the stream.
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
    
    
    internal static void Serialize(Stream stream, GetArtistIncomeReq instance) {
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      
      // The check runs before any byte is written, so a rejected message leaves nothing partial on
      // the output stream.
      if (instance.ArtistId == null)
        throw new ProtocolBufferException("ArtistId is required by the proto specification.");
      
      stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.ArtistId);
      
      ProtocolParser.Stack.Push(memoryStream);
    }
    
    internal static byte[] SerializeToBytes(GetArtistIncomeReq instance) {
      using (MemoryStream stream = new MemoryStream()) {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    internal static void SerializeLengthDelimited(Stream stream, GetArtistIncomeReq instance) {
      // The body is built first because its length must be written ahead of it. In standard
      // encoding a three-byte ArtistId gives key 10, length 3 and the three bytes, so the prefix
      // written is 5.
      byte[] buffer = GetArtistIncomeReq.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
