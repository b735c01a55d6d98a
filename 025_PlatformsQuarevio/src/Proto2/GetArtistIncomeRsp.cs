/*
 * Encodes and decodes a reply with two varint fields: Result as field 1 (key byte 8) and Income as
 * field 2 (key byte 16). The Deserialize overloads build or fill an instance and pass the stream
 * to one of three readers. Those readers differ only in where they stop: at end of stream, at a
 * length read from a prefix, or after a byte count the caller gives. Serialize always writes both
 * fields, including zeros, and SerializeLengthDelimited puts the byte length in front of that
 * output. Income travels as a 64-bit varint and is narrowed back to int on read.
 */
namespace Platforms.Quarevio.Proto2 {
  using global::System.IO;
  using global::System.Collections.Generic;

  internal class GetArtistIncomeRsp {
    
    /// <summary>
    /// An unsigned code that is read and written as a plain 32-bit varint; this class gives no
    /// meaning to its values.
    /// </summary>
    uint _Result;
    internal uint Result {
      get { return this._Result; }
      set { this._Result = value; }
    }
    
    /// <summary>
    /// Signed, and negative values survive a round trip through the widening in Serialize and the
    /// narrowing cast on read.
    /// </summary>
    int _Income;
    internal int Income {
      get { return this._Income; }
      set { this._Income = value; }
    }
    internal static GetArtistIncomeRsp Deserialize(Stream stream) {
      GetArtistIncomeRsp instance = new GetArtistIncomeRsp();
      Deserialize(stream, instance);
	    return instance;
    }
    
    internal static GetArtistIncomeRsp DeserializeLengthDelimited(Stream stream) {
      GetArtistIncomeRsp instance = new GetArtistIncomeRsp();
      DeserializeLengthDelimited(stream, instance);
	    return instance;
    }
    
    internal static GetArtistIncomeRsp DeserializeLength(Stream stream, int length) {
      GetArtistIncomeRsp instance = new GetArtistIncomeRsp();
      DeserializeLength(stream, length, instance);
	    return instance;
    }
    
    internal static GetArtistIncomeRsp Deserialize(byte[] buffer) {
      GetArtistIncomeRsp instance = new GetArtistIncomeRsp();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Fills an existing instance, so any field missing from buffer keeps its earlier value rather
    /// than being reset.
    /// </summary>
    internal static GetArtistIncomeRsp Deserialize(byte[] buffer, GetArtistIncomeRsp instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Key bytes 8 and 16 are field 1 and field 2 with wire type 0 (field number times eight plus
    /// wire type). End of stream between fields simply ends the message.
    /// </summary>
    internal static GetArtistIncomeRsp Deserialize(Stream stream, GetArtistIncomeRsp instance) {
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
            // The value is read as 64 bits and cast down, so a wire value of 0xFFFFFFFFFFFFFFFF
            // becomes -1. In an unchecked context the cast keeps only the low 32 bits of larger
            // values.
            instance.Income = (int)ProtocolParser.ReadUInt64(stream);
            
            break;
          default:
            // Other keys are decoded in full, including multi-byte ones. Field 0 throws, and other
            // fields are skipped according to their wire type.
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
    
    internal static GetArtistIncomeRsp DeserializeLengthDelimited(Stream stream, GetArtistIncomeRsp instance) {
      // Turns the prefixed body size into an absolute end offset, so the stream must support
      // Position.
      long length = ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (stream.Position < length) {
        int keyByte = stream.ReadByte();
        // Unlike the unbounded reader, this loop treats running out of bytes before the declared
        // end as an error.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            
            break;
          case 16:
            instance.Income = (int)ProtocolParser.ReadUInt64(stream);
            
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
      // Catches a field that straddles the end offset and so leaves Position past it.
      if (stream.Position != length)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    internal static GetArtistIncomeRsp DeserializeLength(Stream stream, int length, GetArtistIncomeRsp instance) {
      // The caller gives the length, so no prefix is read before the fields.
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
            instance.Income = (int)ProtocolParser.ReadUInt64(stream);
            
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
    
    
    internal static void Serialize(Stream stream, GetArtistIncomeRsp instance) {
      
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      
      // Both fields are written even when they are zero, so a decoder always sees a value for
      // each.
      stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Result);
      
      stream.WriteByte(16);
      // The int is widened with sign extension. -1 goes out as 0xFFFFFFFFFFFFFFFF, which takes ten
      // bytes as a varint, while 5 stays a single byte.
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Income);
      
      ProtocolParser.Stack.Push(memoryStream);
    }
    
    internal static byte[] SerializeToBytes(GetArtistIncomeRsp instance) {
      using (MemoryStream stream = new MemoryStream()) {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    internal static void SerializeLengthDelimited(Stream stream, GetArtistIncomeRsp instance) {
      // Serializes to a temporary array first because its length has to come before the body on
      // the stream.
      byte[] buffer = GetArtistIncomeRsp.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
