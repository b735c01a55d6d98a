/*
 * Encodes and decodes a reply with two unsigned 32-bit varint fields: Result as field 1 (key byte
 * 8) and Cnt as field 2 (key byte 16). The Deserialize family either creates an instance or fills
 * one the caller passes. It then hands the stream to one of three readers, which stop at end of
 * stream, at a length read from a prefix, or after a byte count the caller gives. Serialize writes
 * both fields every time. SerializeLengthDelimited puts a length prefix in front of that output,
 * so several messages can follow one another on one stream.
 */
namespace Platforms.Quarevio.Proto2 {
  using global::System.IO;
  using global::System.Collections.Generic;

  internal class GetRoomCollectCntRsp {
    
    uint _Result;
    internal uint Result {
      get { return this._Result; }
      set { this._Result = value; }
    }
    
    /// <summary>
    /// Zero until read, and a message without field 2 leaves it zero on a new instance.
    /// </summary>
    uint _Cnt;
    internal uint Cnt {
      get { return this._Cnt; }
      set { this._Cnt = value; }
    }
    /// <summary>
    /// Parses until the stream is exhausted, so the stream must hold this message and nothing after
    /// it.
    /// </summary>
    internal static GetRoomCollectCntRsp Deserialize(Stream stream) {
      GetRoomCollectCntRsp instance = new GetRoomCollectCntRsp();
      Deserialize(stream, instance);
	    return instance;
    }
    
    /// <summary>
    /// Reads one prefixed message and stops at its end, which leaves the stream positioned at
    /// whatever follows.
    /// </summary>
    internal static GetRoomCollectCntRsp DeserializeLengthDelimited(Stream stream) {
      GetRoomCollectCntRsp instance = new GetRoomCollectCntRsp();
      DeserializeLengthDelimited(stream, instance);
	    return instance;
    }
    
    internal static GetRoomCollectCntRsp DeserializeLength(Stream stream, int length) {
      GetRoomCollectCntRsp instance = new GetRoomCollectCntRsp();
      DeserializeLength(stream, length, instance);
	    return instance;
    }
    
    internal static GetRoomCollectCntRsp Deserialize(byte[] buffer) {
      GetRoomCollectCntRsp instance = new GetRoomCollectCntRsp();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    internal static GetRoomCollectCntRsp Deserialize(byte[] buffer, GetRoomCollectCntRsp instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Each key byte is matched against the single-byte forms, field number times eight plus wire
    /// type 0. A repeated key overwrites the field, so the last value seen wins.
    /// </summary>
    internal static GetRoomCollectCntRsp Deserialize(Stream stream, GetRoomCollectCntRsp instance) {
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
            instance.Cnt = ProtocolParser.ReadUInt32(stream);
            
            break;
          default:
            // A key byte not matched above may be the first of several, so ReadKey decodes the
            // whole key before field 0 is rejected or the field is skipped.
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
    
    internal static GetRoomCollectCntRsp DeserializeLengthDelimited(Stream stream, GetRoomCollectCntRsp instance) {
      // Converts the prefix into an absolute end position, which requires a stream that supports
      // Position.
      long length = ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      // Stops as soon as Position reaches the end, so bytes after the message are left unread.
      while (stream.Position < length) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Result = ProtocolParser.ReadUInt32(stream);
            
            break;
          case 16:
            instance.Cnt = ProtocolParser.ReadUInt32(stream);
            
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
      // A value read across the boundary leaves Position past the end offset and the message is
      // rejected. For example, with an end of 20, a varint finishing at 22 throws here.
      if (stream.Position != length)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    internal static GetRoomCollectCntRsp DeserializeLength(Stream stream, int length, GetRoomCollectCntRsp instance) {
      // Bounded by the caller's length rather than a prefix. With a length of 0 the loop never
      // runs and the instance is returned as it was.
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
            instance.Cnt = ProtocolParser.ReadUInt32(stream);
            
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
    
    
    internal static void Serialize(Stream stream, GetRoomCollectCntRsp instance) {
      
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      
      // Zero values are still written, so in standard encoding a default instance produces four
      // bytes: 8, 0, 16, 0.
      stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Result);
      
      stream.WriteByte(16);
      ProtocolParser.WriteUInt32(stream, instance.Cnt);
      
      ProtocolParser.Stack.Push(memoryStream);
    }
    
    internal static byte[] SerializeToBytes(GetRoomCollectCntRsp instance) {
      using (MemoryStream stream = new MemoryStream()) {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    internal static void SerializeLengthDelimited(Stream stream, GetRoomCollectCntRsp instance) {
      // The length must be known before anything is written, which is why the body goes to an
      // intermediate array first.
      byte[] buffer = GetRoomCollectCntRsp.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
