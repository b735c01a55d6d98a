/*
 * Handles protobuf encoding for a message of two uint fields: Result as field 1 and Timespan as
 * field 2. Decoding reads a key byte, assigns field 1 or 2 from a varint, and skips any other
 * field. Depending on the overload, it stops at the end of the stream, at a prefixed length, or at
 * a given length. Encoding writes both fields in order, and the array and length-prefixed writers
 * reuse it.
 */
#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  internal class TcpHelloRsp
  {

    internal uint Result { get; set; }
    /// <summary>
    /// Holds field 2 as read; if the field repeats, the decoder keeps the last value.
    /// </summary>
    internal uint Timespan { get; set; }

    internal static TcpHelloRsp Deserialize(System.IO.Stream stream)
    {
        var instance = new TcpHelloRsp();
        Deserialize(stream, instance);
        return instance;
    }

    internal static TcpHelloRsp DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new TcpHelloRsp();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    internal static TcpHelloRsp DeserializeLength(System.IO.Stream stream, int length)
    {
        var instance = new TcpHelloRsp();
        DeserializeLength(stream, length, instance);
        return instance;
    }

    /// <summary>
    /// Wraps the buffer in a MemoryStream and decodes all of it as one message.
    /// </summary>
    internal static TcpHelloRsp Deserialize(byte[] buffer)
    {
        var instance = new TcpHelloRsp();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
       
        return instance;
    }

    internal static TcpHelloRsp Deserialize(byte[] buffer, TcpHelloRsp instance)
    {
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        
        return instance;
    }

    internal static TcpHelloRsp Deserialize(System.IO.Stream stream, TcpHelloRsp instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          // 8 is (1 << 3) | 0, which is field 1 as a varint.
          case 8:
              instance.Result = ProtocolParser.ReadUInt32(stream);
              break;
          case 16:
              instance.Timespan = ProtocolParser.ReadUInt32(stream);
              break;
          default:
            // ReadKey rebuilds the full key from this first byte plus any following varint bytes.
            // SkipKey then uses the key's wire type to know how far to skip.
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

    internal static TcpHelloRsp DeserializeLengthDelimited(System.IO.Stream stream, TcpHelloRsp instance)
    {
      // The uint prefix is held in a long before Position is added, so the sum cannot overflow an
      // int.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          // Stopping exactly at limit leaves the stream at the start of whatever follows the
          // message.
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
            instance.Timespan = ProtocolParser.ReadUInt32(stream);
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

    internal static TcpHelloRsp DeserializeLength(System.IO.Stream stream, int length, TcpHelloRsp instance)
    {

      // No prefix is read, so the caller must already know the body length.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }

        // Within the limit, the end of data throws instead of ending the loop, unlike the
        // unbounded reader.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch (keyByte)
        {
          case 8: 
            instance.Result = ProtocolParser.ReadUInt32(stream);
            break;
          case 16: 
            instance.Timespan = ProtocolParser.ReadUInt32(stream);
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

    internal static void Serialize(System.IO.Stream stream, TcpHelloRsp instance)
    {
       // Both fields go out unconditionally: Result 0 and Timespan 128 give 8, 0, 16, 0x80, 0x01.
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop(); stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Result);
       stream.WriteByte(16);
      ProtocolParser.WriteUInt32(stream, instance.Timespan);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(TcpHelloRsp instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          return stream.ToArray();
        }
    }

    internal static void SerializeLengthDelimited(System.IO.Stream stream, TcpHelloRsp instance)
    {
        byte[] buffer = SerializeToBytes(instance);
        // This prefix is the varint that DeserializeLengthDelimited reads to set its limit; a
        // 4-byte body gets a prefix of 4.
        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }

  }
}

#pragma warning restore CS1591, CS0612, NRT
