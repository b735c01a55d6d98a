/*
 * Serializes and parses a protobuf message with two byte-array fields: Uuid as field 1 and Roomid
 * as field 2. The Deserialize overloads build or reuse an instance and run one of three loops.
 * These loops stop at the end of the stream, at a varint-prefixed length, or at a given length,
 * and each maps the key bytes to properties and skips other fields. Serialize requires both arrays
 * and writes them in field order, and the array and prefixed writers sit on top of it.
 */
#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  internal class RoomHelloReq
  {

    /// <summary>
    /// Null until decoding meets field 1; both properties must be non-null before Serialize.
    /// </summary>
    internal byte[] Uuid { get; set; }
    internal byte[] Roomid { get; set; }

    internal static RoomHelloReq Deserialize(System.IO.Stream stream)
    {
        var instance = new RoomHelloReq();
        Deserialize(stream, instance);
        return instance;
    }

    internal static RoomHelloReq DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new RoomHelloReq();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    internal static RoomHelloReq DeserializeLength(System.IO.Stream stream, int length)
    {
        var instance = new RoomHelloReq();
        DeserializeLength(stream, length, instance);
        return instance;
    }

    internal static RoomHelloReq Deserialize(byte[] buffer)
    {
        var instance = new RoomHelloReq();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
       
        return instance;
    }

    internal static RoomHelloReq Deserialize(byte[] buffer, RoomHelloReq instance)
    {
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        
        return instance;
    }

    /// <summary>
    /// Field order on the wire does not matter here: key 18 before key 10 decodes the same, and a
    /// missing field stays null.
    /// </summary>
    internal static RoomHelloReq Deserialize(System.IO.Stream stream, RoomHelloReq instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          // Key bytes 10 and 18 are fields 1 and 2 with wire type 2, computed as (field << 3) | 2.
          case 10:
              instance.Uuid = ProtocolParser.ReadBytes(stream);
              break;
          case 18:
              instance.Roomid = ProtocolParser.ReadBytes(stream);
              break;
          default:
            // Only single-byte keys are matched above. Anything else, including multi-byte keys,
            // goes through ReadKey and is skipped unless its field number is 0.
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

    internal static RoomHelloReq DeserializeLengthDelimited(System.IO.Stream stream, RoomHelloReq instance)
    {
      // Reads the body size first; the body then spans from the current Position to limit.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          // Thrown when the last value ends beyond limit, meaning bytes of the following data were
          // consumed.
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch (keyByte)
        {
          case 10: 
            instance.Uuid = ProtocolParser.ReadBytes(stream);
            break;
          case 18: 
            instance.Roomid = ProtocolParser.ReadBytes(stream);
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

    internal static RoomHelloReq DeserializeLength(System.IO.Stream stream, int length, RoomHelloReq instance)
    {

      // length must count only this message's bytes, starting at the current Position.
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
          case 10: 
            instance.Uuid = ProtocolParser.ReadBytes(stream);
            break;
          case 18: 
            instance.Roomid = ProtocolParser.ReadBytes(stream);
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

    internal static void Serialize(System.IO.Stream stream, RoomHelloReq instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      // Uuid is checked before anything is written. If only Roomid is null, key 10 and Uuid are
      // already in the stream when the exception is thrown.
      if(null == instance.Uuid)
          throw new ProtocolBufferException("Uuid is required by the proto specification.");
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.Uuid);
      if(null == instance.Roomid)
          throw new ProtocolBufferException("Roomid is required by the proto specification.");
       // Writing field 2 after field 1 keeps the output in field-number order.
       stream.WriteByte(18);
      ProtocolParser.WriteBytes(stream, instance.Roomid);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(RoomHelloReq instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          return stream.ToArray();
        }
    }

    internal static void SerializeLengthDelimited(System.IO.Stream stream, RoomHelloReq instance)
    {
        // Builds the whole body first so its length can precede it. A 16-byte Uuid and a 4-byte
        // Roomid make 18 plus 6, or 24 bytes, and a prefix of 24.
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }

  }
}

#pragma warning restore CS1591, CS0612, NRT
