/*
 * Converts a message with one integer field, Owid, to and from the protocol buffer wire format.
 * Every deserialize overload reaches one of three loops that share the same switch and stop at end
 * of stream, at a varint length prefix, or after a byte count given by the caller. Any field other
 * than field 1 is skipped. Serialize writes the field unconditionally, and SerializeToBytes and
 * SerializeLengthDelimited wrap it.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace La.Ralvovel.Live.Proto.Gateway {
  public class RoomLeaveReq {

    public RoomLeaveReq() {}

  /// <summary>
  /// Field 1, a varint. On read, the 64-bit value is cut to 32 bits by the (int) cast.
  /// </summary>
  private int _Owid;
    public int Owid
    {
      get { return _Owid; }
      set { _Owid = value; }
    }

    /// <summary>
    /// Consumes the rest of the stream as this one message.
    /// </summary>
    public static RoomLeaveReq Deserialize(global::System.IO.Stream stream)
    {
      var instance = new RoomLeaveReq();
      Deserialize(stream, instance);
      return instance;
    }


    public static RoomLeaveReq DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      RoomLeaveReq instance = new RoomLeaveReq();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static RoomLeaveReq DeserializeLength(global::System.IO.Stream stream, int length)
    {
      RoomLeaveReq instance = new RoomLeaveReq();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static RoomLeaveReq Deserialize(byte[] buffer)
    {
      var instance = new RoomLeaveReq();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into an existing instance, so an absent field 1 leaves its Owid as it was.
    /// </summary>
    public static RoomLeaveReq Deserialize(byte[] buffer, RoomLeaveReq instance)
    {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static RoomLeaveReq Deserialize(global::System.IO.Stream stream, RoomLeaveReq instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        // With no length bound, -1 marks the normal end of the data.
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key 8 is field 1 (1 × 8) with wire type 0, varint.
          case 8:
            instance.Owid = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          default:
              // Other keys are read in full so their data can be skipped. This includes keys
              // longer than one byte.
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      // A key with field number 0 cannot be valid, so reading is out of step with
                      // the data.
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }
  
    public static RoomLeaveReq DeserializeLengthDelimited(global::System.IO.Stream stream, RoomLeaveReq instance)
    {
      // Example: a prefix of 3 read at position 10 leaves Position at 11, so the body ends at 14.
      // This needs a stream with a usable Position.
      long length = pb::ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (true)
      {
        if (stream.Position == length)
          break;
        // Landing beyond the end means a field crossed the declared boundary.
        if (stream.Position > length)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        // The stream ended before the declared length was reached.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          default:
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }

    public static RoomLeaveReq DeserializeLength(global::System.IO.Stream stream, int length, RoomLeaveReq instance)
    {
      // Same bounded loop, with the length handed in by the caller instead of read from a prefix.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position == limit)
          break;
        if (stream.Position > limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          default:
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }

    public static void Serialize(global::System.IO.Stream stream, RoomLeaveReq instance)
    {
        var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
      // A negative Owid is sign-extended to ulong and takes ten bytes; Owid 1 takes two, 08 01.
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes(RoomLeaveReq instance)
    {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, RoomLeaveReq instance)
    {
      // Output is the varint body length followed by the body, readable by
      // DeserializeLengthDelimited.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    
  }
  
}

#endregion
#pragma warning restore 1591, 0612
