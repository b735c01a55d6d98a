/*
 * Encodes and decodes a protobuf message whose only field, number 1, is the byte array Roomid.
 * Three readers share the same key handling and differ only in where they stop: at the end of the
 * stream, at a length read from a varint prefix, or at a length the caller passes. The other
 * Deserialize overloads create the instance first or wrap a byte array in a MemoryStream.
 * Serialize requires Roomid, and SerializeToBytes and SerializeLengthDelimited wrap it.
 */
#pragma warning disable CS1591, CS0612, NRT
namespace Platforms.Quarevio.Proto2
{
  internal class GetUserNumReq
  {

    internal byte[] Roomid { get; set; }

    internal static GetUserNumReq Deserialize(System.IO.Stream stream)
    {
        var instance = new GetUserNumReq();
        Deserialize(stream, instance);
        return instance;
    }

    internal static GetUserNumReq DeserializeLengthDelimited(System.IO.Stream stream)
    {
        var instance = new GetUserNumReq();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }

    internal static GetUserNumReq DeserializeLength(System.IO.Stream stream, int length)
    {
        var instance = new GetUserNumReq();
        DeserializeLength(stream, length, instance);
        return instance;
    }

    internal static GetUserNumReq Deserialize(byte[] buffer)
    {
        var instance = new GetUserNumReq();
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
       
        return instance;
    }

    /// <summary>
    /// Fills the given instance, so fields missing from the buffer keep their previous values.
    /// </summary>
    internal static GetUserNumReq Deserialize(byte[] buffer, GetUserNumReq instance)
    {
        using (var stream = new System.IO.MemoryStream(buffer))
            Deserialize(stream, instance);
        
        return instance;
    }

    internal static GetUserNumReq Deserialize(System.IO.Stream stream, GetUserNumReq instance)
    {
        while (true)
        {
            int keyByte = stream.ReadByte();
            // ReadByte returns -1 only at the end of the stream, which is the sole way this loop
            // finishes.
            if (keyByte == -1)
                break;

        switch (keyByte)
        {
          // 10 decodes as field 1 with wire type 2 (length-delimited), the only field this type
          // knows.
          case 10:
              instance.Roomid = ProtocolParser.ReadBytes(stream);
              break;
          default:
            var key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch(key.Field)
            {
            	// A decoded field number of 0 is not allowed in protobuf and means the stream is
            	// misaligned.
            	case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    internal static GetUserNumReq DeserializeLengthDelimited(System.IO.Stream stream, GetUserNumReq instance)
    {
      // The prefix counts the bytes after itself, so adding Position gives the end; the stream
      // must support Position.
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
        // Inside the bound, running out of data is an error rather than a normal finish.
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

    internal static GetUserNumReq DeserializeLength(System.IO.Stream stream, int length, GetUserNumReq instance)
    {

      // Bounds the read at length bytes from the current position; a length of 0 returns at once
      // with nothing read.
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

    internal static void Serialize(System.IO.Stream stream, GetUserNumReq instance)
    {
       System.IO.MemoryStream stack = ProtocolParser.Stack.Pop();
      // Roomid has no default, so a null value throws instead of writing an empty field.
      if(null == instance.Roomid)
          throw new ProtocolBufferException("Roomid is required by the proto specification.");
       stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, instance.Roomid);
      ProtocolParser.Stack.Push(stack);
    }

    internal static byte[] SerializeToBytes(GetUserNumReq instance)
    {
        using (var stream = new System.IO.MemoryStream())
        {
          Serialize(stream, instance);
          // ToArray copies only the bytes written, not the stream's larger internal buffer.
          return stream.ToArray();
        }
    }

    internal static void SerializeLengthDelimited(System.IO.Stream stream, GetUserNumReq instance)
    {
        // Serializing to an array first makes the byte count known before the prefix is written.
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }

  }
}

#pragma warning restore CS1591, CS0612, NRT
