/*
 * Turns a protobuf message of two unsigned integers into bytes and back: Result as field 1 and
 * HelloTimespan as field 2. The reading overloads either create an instance or fill a given one.
 * Each ends in one of three loops that share key dispatch and differ only in their stopping point.
 * Serialize writes both fields unconditionally, and SerializeToBytes and SerializeLengthDelimited
 * wrap it.
 */
#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  internal class RoomHelloRsp
  {

    internal uint Result { get; set; }
    /// <summary>
    /// Decoded from a varint; stays 0 if field 2 is missing.
    /// </summary>
    internal uint HelloTimespan { get; set; }

    internal static RoomHelloRsp Deserialize(System.IO.Stream stream)
    {
        var instance = new RoomHelloRsp();
        Deserialize(stream, instance);
        return instance;
    }

    internal static RoomHelloRsp DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new RoomHelloRsp();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    internal static RoomHelloRsp DeserializeLength(System.IO.Stream stream, int length)
    {
        var instance = new RoomHelloRsp();
        DeserializeLength(stream, length, instance);
        return instance;
    }

    internal static RoomHelloRsp Deserialize(byte[] buffer)
    {
        var instance = new RoomHelloRsp();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
       
        return instance;
    }

    /// <summary>
    /// Writes into an existing instance, so fields not present in the buffer are left as they were.
    /// </summary>
    internal static RoomHelloRsp Deserialize(byte[] buffer, RoomHelloRsp instance)
    {
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        
        return instance;
    }

    internal static RoomHelloRsp Deserialize(System.IO.Stream stream, RoomHelloRsp instance)
    {
        while (true)
        {
            // The end of the stream is the only stop condition, so this overload cannot separate
            // the message from any bytes that follow it.
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          case 8:
              instance.Result = ProtocolParser.ReadUInt32(stream);
              break;
          case 16:
              // Key 16 is (2 << 3) | 0: field 2 with the varint wire type.
              instance.HelloTimespan = ProtocolParser.ReadUInt32(stream);
              break;
          default:
            var key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch(key.Field)
            {
            	// Field number 0 is reserved in protobuf; seeing it means the reader is no longer
            	// aligned on a key.
            	case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    internal static RoomHelloRsp DeserializeLengthDelimited(System.IO.Stream stream, RoomHelloRsp instance)
    {
      // Reading the prefix advances Position, so the sum marks the byte just after the body.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        // Running out of data before limit means the stream is shorter than the prefix claimed.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch (keyByte)
        {
          case 8: 
            instance.Result = ProtocolParser.ReadUInt32(stream);
            break;
          case 16: 
            instance.HelloTimespan = ProtocolParser.ReadUInt32(stream);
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

    internal static RoomHelloRsp DeserializeLength(System.IO.Stream stream, int length, RoomHelloRsp instance)
    {

      // Position 20 with length 4 sets limit to 24, exactly enough for the body 8, 0, 16, 5.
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
            instance.HelloTimespan = ProtocolParser.ReadUInt32(stream);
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

    internal static void Serialize(System.IO.Stream stream, RoomHelloRsp instance)
    {
       // Both keys are written even when the values are 0, so the body is never shorter than four
       // bytes.
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop(); stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Result);
       stream.WriteByte(16);
      ProtocolParser.WriteUInt32(stream, instance.HelloTimespan);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(RoomHelloRsp instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          // Returns a copy holding only the bytes written.
          return stream.ToArray();
        }
    }

    internal static void SerializeLengthDelimited(System.IO.Stream stream, RoomHelloRsp instance)
    {
        // The prefix is the body's byte count as a varint, which DeserializeLengthDelimited uses
        // to compute its limit.
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }

  }
}

#pragma warning restore CS1591, CS0612, NRT
