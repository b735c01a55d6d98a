/*
 * Converts a message carrying an integer Owid, a required nested RoomAttr and a required nested
 * User to and from the protocol buffer wire format. Three deserialize loops share one field switch
 * and differ only in their stop rule: end of stream, a varint length prefix read first, or a count
 * the caller supplies. The byte-array overloads and the overloads without an instance argument
 * wrap these loops. Nested messages are read with their own length-delimited readers and merged
 * into any object the instance already holds. Serialize checks the two required fields, measures
 * each nested message in a scratch MemoryStream borrowed from ProtocolParser.Stack, and pushes the
 * buffer back at the end.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
namespace La.Ralvovel.Live.Proto.Gateway {
  /// <summary>
  /// Deserialization does not check the required fields, so a parsed instance can have RoomAttr or
  /// User null if the sender left them out.
  /// </summary>
  public class RoomJoinNotify {

    public RoomJoinNotify() {}

  /// <summary>
  /// Field 1, a varint. The (int) cast on read keeps only the low 32 bits.
  /// </summary>
  private int _Owid;
    public int Owid
    {
      get { return _Owid; }
      set { _Owid = value; }
    }

  /// <summary>
  /// Field 2. It must be set before Serialize, which throws otherwise.
  /// </summary>
  private RoomAttr _RoomAttr;
    public RoomAttr RoomAttr
    {
      get { return _RoomAttr; }
      set { _RoomAttr = value; }
    }

  /// <summary>
  /// Field 3, which Serialize also requires.
  /// </summary>
  private User _User;
    public User User
    {
      get { return _User; }
      set { _User = value; }
    }

    /// <summary>
    /// Consumes the stream to its end, so the stream must contain only this message.
    /// </summary>
    public static RoomJoinNotify Deserialize(global::System.IO.Stream stream)
    {
      var instance = new RoomJoinNotify();
      Deserialize(stream, instance);
      return instance;
    }


    public static RoomJoinNotify DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      RoomJoinNotify instance = new RoomJoinNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static RoomJoinNotify DeserializeLength(global::System.IO.Stream stream, int length)
    {
      RoomJoinNotify instance = new RoomJoinNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static RoomJoinNotify Deserialize(byte[] buffer)
    {
      var instance = new RoomJoinNotify();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into the given instance, so its existing nested objects are updated in place rather
    /// than replaced.
    /// </summary>
    public static RoomJoinNotify Deserialize(byte[] buffer, RoomJoinNotify instance)
    {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static RoomJoinNotify Deserialize(global::System.IO.Stream stream, RoomJoinNotify instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        // In this unbounded overload, the end of the stream ends the message normally.
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key bytes: 8 is field 1 varint; 18 is field 2 and 26 is field 3, both
          // length-delimited.
          case 8:
            instance.Owid = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            // If RoomAttr already exists, a repeated key 18 merges into it, following the protocol
            // buffer rule that a message field seen twice is merged.
            if(instance.RoomAttr == null)
              instance.RoomAttr = global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if(instance.User == null)
              instance.User = global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          default:
              // Other keys are decoded in full and skipped, so extra fields in incoming data do
              // not break this reader.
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
  
    public static RoomJoinNotify DeserializeLengthDelimited(global::System.IO.Stream stream, RoomJoinNotify instance)
    {
      // Example: a prefix of 10 read at position 4 leaves Position at 5, so reading stops at 15.
      // The stream must support Position.
      long length = pb::ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (true)
      {
        if (stream.Position == length)
          break;
        // Overshooting the end means a field ran past the declared length.
        if (stream.Position > length)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        // Running out of data before the declared end is an error here, not a normal stop.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.RoomAttr == null)
              instance.RoomAttr = global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if(instance.User == null)
              instance.User = global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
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

    public static RoomJoinNotify DeserializeLength(global::System.IO.Stream stream, int length, RoomJoinNotify instance)
    {
      // The caller gives the body length, so no prefix is read; the end is the current position
      // plus that length.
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
          case 18:
            if(instance.RoomAttr == null)
              instance.RoomAttr = global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if(instance.User == null)
              instance.User = global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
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

    public static void Serialize(global::System.IO.Stream stream, RoomJoinNotify instance)
    {
        // The scratch buffer holds each nested message while it is measured, so its length can be
        // written before its bytes.
        var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
      // Owid 300 is written as 08 AC 02, and Owid 0 still writes 08 00.
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // The required checks run while writing, so a missing User throws after the Owid and
      // RoomAttr bytes are already in the stream.
      if (instance.RoomAttr == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("RoomAttr is required by the proto specification.");
        stream.WriteByte(18);
        // Reset the buffer so only this nested message is measured.
        msField.SetLength(0L);
      global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(msField, instance.RoomAttr);
      uint raMSBSize = (uint)msField.Length;
      pb::ProtocolParser.WriteUInt32(stream, raMSBSize);
      // WriteTo copies the buffer's contents up to its length, which are exactly the bytes just
      // counted.
      msField.WriteTo(stream);
      if (instance.User == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("User is required by the proto specification.");
        stream.WriteByte(26);
        // Cleared again so the User length leaves out the RoomAttr bytes.
        msField.SetLength(0L);
      global::La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField, instance.User);
      uint uSBSize = (uint)msField.Length;
      pb::ProtocolParser.WriteUInt32(stream, uSBSize);
      msField.WriteTo(stream);
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes(RoomJoinNotify instance)
    {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, RoomJoinNotify instance)
    {
      // Writes the varint length and then the body, the shape DeserializeLengthDelimited expects.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    
  }
  
}

#endregion
#pragma warning restore 1591, 0612
