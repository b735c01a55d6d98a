/*
 * Converts a message with a single integer field, Owid, to and from the protocol buffer wire
 * format. The deserialize overloads share one field switch. They stop at the end of the stream, at
 * a varint length prefix read first, or after a count the caller gives, and the byte-array
 * overloads wrap the buffer in a MemoryStream. Serialize always writes the field, so even an Owid
 * of 0 produces two bytes, and SerializeLengthDelimited puts the length of that output in front.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace La.Ralvovel.Live.Proto.Gateway {
  public class RoomJoinNotifyUp {

    public RoomJoinNotifyUp() {}

  /// <summary>
  /// Field 1, a varint. Negative values are sign-extended to 64 bits on write and cut back to 32
  /// bits on read, so they round-trip.
  /// </summary>
  private int _Owid;
    public int Owid
    {
      get { return _Owid; }
      set { _Owid = value; }
    }

    /// <summary>
    /// Reads until the stream ends, so nothing may follow the message in the stream.
    /// </summary>
    public static RoomJoinNotifyUp Deserialize(global::System.IO.Stream stream)
    {
      var instance = new RoomJoinNotifyUp();
      Deserialize(stream, instance);
      return instance;
    }


    public static RoomJoinNotifyUp DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      RoomJoinNotifyUp instance = new RoomJoinNotifyUp();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static RoomJoinNotifyUp DeserializeLength(global::System.IO.Stream stream, int length)
    {
      RoomJoinNotifyUp instance = new RoomJoinNotifyUp();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The whole array is read as one message.
    /// </summary>
    public static RoomJoinNotifyUp Deserialize(byte[] buffer)
    {
      var instance = new RoomJoinNotifyUp();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Only Owid can change: an existing instance keeps its value when the buffer has no field 1.
    /// </summary>
    public static RoomJoinNotifyUp Deserialize(byte[] buffer, RoomJoinNotifyUp instance)
    {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static RoomJoinNotifyUp Deserialize(global::System.IO.Stream stream, RoomJoinNotifyUp instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        // End of stream is the normal stop for this unbounded overload.
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key byte 8 is field 1 with the varint wire type (1 × 8 + 0).
          case 8:
            instance.Owid = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          default:
              // Unknown keys are decoded and their payload skipped, so extra fields in incoming
              // data are ignored.
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      // Field 0 is never valid, so reading has lost its place in the bytes.
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }
  
    public static RoomJoinNotifyUp DeserializeLengthDelimited(global::System.IO.Stream stream, RoomJoinNotifyUp instance)
    {
      // Example: a length-delimited Owid of 5 is 02 08 05. The prefix 2 is read at position 0,
      // which puts the end at 3.
      long length = pb::ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (true)
      {
        if (stream.Position == length)
          break;
        // Passing the end means the last field ran past the declared length.
        if (stream.Position > length)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        // Data ending before the declared length is an error here.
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

    public static RoomJoinNotifyUp DeserializeLength(global::System.IO.Stream stream, int length, RoomJoinNotifyUp instance)
    {
      // The caller supplies the body length directly, and no prefix is read.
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

    public static void Serialize(global::System.IO.Stream stream, RoomJoinNotifyUp instance)
    {
        var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
      // Owid 300 is written as 08 AC 02.
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes(RoomJoinNotifyUp instance)
    {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, RoomJoinNotifyUp instance)
    {
      // The body is built first so its byte count can be written in front of it.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    
  }
  
}

#endregion
#pragma warning restore 1591, 0612
