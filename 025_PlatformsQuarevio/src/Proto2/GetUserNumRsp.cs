/*
 * Reads and writes a protobuf message of two unsigned varint fields: Result as field 1 and UserNum
 * as field 2. Every reader dispatches on the first key byte, assigns the known fields and skips
 * unknown ones. The readers differ only in whether they stop at the end of the stream, at a
 * prefixed length, or at a given length. Serialize always emits both fields, even at zero, and the
 * byte-array and length-prefixed writers call it.
 */
#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  internal class GetUserNumRsp
  {

    /// <summary>
    /// Stays 0 when field 1 is absent, so a decoded 0 cannot tell a missing field from one sent as
    /// 0.
    /// </summary>
    internal uint Result { get; set; }
    internal uint UserNum { get; set; }

    internal static GetUserNumRsp Deserialize(System.IO.Stream stream)
    {
        var instance = new GetUserNumRsp();
        Deserialize(stream, instance);
        return instance;
    }

    internal static GetUserNumRsp DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new GetUserNumRsp();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    internal static GetUserNumRsp DeserializeLength(System.IO.Stream stream, int length)
    {
        var instance = new GetUserNumRsp();
        DeserializeLength(stream, length, instance);
        return instance;
    }

    internal static GetUserNumRsp Deserialize(byte[] buffer)
    {
        var instance = new GetUserNumRsp();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
       
        return instance;
    }

    internal static GetUserNumRsp Deserialize(byte[] buffer, GetUserNumRsp instance)
    {
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        
        return instance;
    }

    /// <summary>
    /// Fields may come in any order and may repeat; each assignment overwrites, so the last
    /// occurrence wins.
    /// </summary>
    internal static GetUserNumRsp Deserialize(System.IO.Stream stream, GetUserNumRsp instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          // Key 8 is field 1 with wire type 0 (varint); key 16 below is field 2 with the same wire
          // type.
          case 8:
              instance.Result = ProtocolParser.ReadUInt32(stream);
              break;
          case 16:
              instance.UserNum = ProtocolParser.ReadUInt32(stream);
              break;
          default:
            // Keys that match neither case are decoded in full and their values skipped, so fields
            // unknown here do not stop decoding.
            var key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch(key.Field)
            {
            	case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    internal static GetUserNumRsp DeserializeLengthDelimited(System.IO.Stream stream, GetUserNumRsp instance)
    {
      // The varint prefix gives the body size, and Position after reading it is where the body
      // starts.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          // Reached when a value straddles the limit, such as a field 2 varint that starts on the
          // last byte but continues past it.
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch (keyByte)
        {
          case 8: 
            instance.Result = ProtocolParser.ReadUInt32(stream);
            break;
          case 16: 
            instance.UserNum = ProtocolParser.ReadUInt32(stream);
            break;
          default:
            var key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch(key.Field)
            {
            	case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    internal static GetUserNumRsp DeserializeLength(System.IO.Stream stream, int length, GetUserNumRsp instance)
    {

      // Same as the prefixed reader with the length passed in: from Position 10 with length 4,
      // reading stops at 14.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch (keyByte)
        {
          case 8: 
            instance.Result = ProtocolParser.ReadUInt32(stream);
            break;
          case 16: 
            instance.UserNum = ProtocolParser.ReadUInt32(stream);
            break;
          default:
            var key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch(key.Field)
            {
            	case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    internal static void Serialize(System.IO.Stream stream, GetUserNumRsp instance)
    {
       // Result is written without a presence check, so a value of 0 still costs two bytes: key 8
       // and 0.
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop(); stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Result);
       stream.WriteByte(16);
      // For Result 1 and UserNum 300, the body is 8, 1, 16, 0xAC, 0x02, because 300 needs two
      // varint bytes.
      ProtocolParser.WriteUInt32(stream, instance.UserNum);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(GetUserNumRsp instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          return stream.ToArray();
        }
    }

    internal static void SerializeLengthDelimited(System.IO.Stream stream, GetUserNumRsp instance)
    {
        byte[] buffer = SerializeToBytes(instance);
        // The body length is written as a varint, matching what DeserializeLengthDelimited reads
        // first.
        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }

  }
}

#pragma warning restore CS1591, CS0612, NRT
