/*
 * Converts a message with a single byte-array field, Roomid, to and from protobuf wire bytes. The
 * Deserialize overloads create or fill an instance and pass it to one of three reading loops.
 * These loops stop at the end of the stream, at the length given by a varint prefix, or at a
 * length the caller gives. Serialize writes Roomid, and the array and length-prefixed writers are
 * built on it.
 */
#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  internal class GetRoomCollectCntReq
  {

    /// <summary>
    /// Left null when the input lacks field 1, and Serialize throws on null, so a decoded message
    /// must carry this field to be written back out.
    /// </summary>
    internal byte[] Roomid { get; set; }

    internal static GetRoomCollectCntReq Deserialize(System.IO.Stream stream)
    {
        var instance = new GetRoomCollectCntReq();
        Deserialize(stream, instance);
        return instance;
    }

    internal static GetRoomCollectCntReq DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new GetRoomCollectCntReq();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    internal static GetRoomCollectCntReq DeserializeLength(System.IO.Stream stream, int length)
    {
        var instance = new GetRoomCollectCntReq();
        DeserializeLength(stream, length, instance);
        return instance;
    }

    internal static GetRoomCollectCntReq Deserialize(byte[] buffer)
    {
        var instance = new GetRoomCollectCntReq();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
       
        return instance;
    }

    internal static GetRoomCollectCntReq Deserialize(byte[] buffer, GetRoomCollectCntReq instance)
    {
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        
        return instance;
    }

    /// <summary>
    /// Reads until the end of the stream, so the message must be the last thing in it. An empty
    /// stream returns the instance unchanged, and a repeated field 1 keeps the last value.
    /// </summary>
    internal static GetRoomCollectCntReq Deserialize(System.IO.Stream stream, GetRoomCollectCntReq instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          // Key byte 10 is field 1 with the length-delimited wire type: (1 << 3) | 2.
          case 10:
              instance.Roomid = ProtocolParser.ReadBytes(stream);
              break;
          default:
            // Other keys may span several varint bytes, so ReadKey finishes decoding from the byte
            // already read. Field 0 is never valid, and any other field is skipped.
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

    internal static GetRoomCollectCntReq DeserializeLengthDelimited(System.IO.Stream stream, GetRoomCollectCntReq instance)
    {
      // limit is the absolute end position: a prefix of 5 read from position 0 leaves Position at
      // 1, so limit is 6.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          // Ending exactly on limit completes the message; overshooting means a field ran into the
          // bytes that follow.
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

    internal static GetRoomCollectCntReq DeserializeLength(System.IO.Stream stream, int length, GetRoomCollectCntReq instance)
    {

      // Same bounded loop as the prefixed reader, but the caller gives the length and no prefix is
      // read.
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

    internal static void Serialize(System.IO.Stream stream, GetRoomCollectCntReq instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      // Checked before key 10 is written, so a missing Roomid leaves the target stream untouched.
      if(null == instance.Roomid)
          throw new ProtocolBufferException("Roomid is required by the proto specification.");
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.Roomid);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(GetRoomCollectCntReq instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          return stream.ToArray();
        }
    }

    internal static void SerializeLengthDelimited(System.IO.Stream stream, GetRoomCollectCntReq instance)
    {
        byte[] buffer = SerializeToBytes(instance);
        // A varint length goes ahead of the body, the form DeserializeLengthDelimited reads. A
        // 3-byte Roomid makes a 5-byte body (key, length, data) and a prefix of 5.
        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }

  }
}

#pragma warning restore CS1591, CS0612, NRT
