/*
 * Holds a message made of a nested User and four int counters, and converts it to and from the
 * protocol buffers wire format through SilentOrbit's ProtocolParser. The Deserialize overloads
 * build or reuse an instance and run one of three field loops. These stop at end of stream, after
 * the number of bytes given by a varint length prefix, or after a length the caller gives.
 * Serialize requires User, writes it into a pooled scratch stream to measure it, and then writes
 * each counter as a varint.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{
  public class UserAttrNotify
  {
    /// <summary>
    /// Field 1, required: Serialize throws if it is null. On read, a repeated occurrence is merged
    /// into the existing object.
    /// </summary>
    public User User { get; set; }
    /// <summary>
    /// Fields 2 to 5 are varints. A negative value is sign-extended to ulong on write, taking ten
    /// bytes, and the (int) cast on read restores it.
    /// </summary>
    public int Diamond { get; set; }
    public int Starlight { get; set; }
    public int Fight { get; set; }
    public int Seed { get; set; }
    /// <summary>
    /// Reads the stream to its end as a single message.
    /// </summary>
    public static UserAttrNotify Deserialize(System.IO.Stream stream)
    {
      var instance = new UserAttrNotify();
      Deserialize(stream, instance);
      return instance;
    }

    public static UserAttrNotify DeserializeLengthDelimited(System.IO.Stream stream)
    {
      var instance = new UserAttrNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static UserAttrNotify DeserializeLength(System.IO.Stream stream, int length)
    {
      var instance = new UserAttrNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static UserAttrNotify Deserialize(byte[] buffer)
    {
      var instance = new UserAttrNotify();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into the given instance: counters absent from buffer keep their values, and User is
    /// merged into the existing object.
    /// </summary>
    public static UserAttrNotify Deserialize(byte[] buffer, UserAttrNotify instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Only end of stream ends this loop, so trailing bytes would be parsed as more fields.
    /// </summary>
    public static UserAttrNotify Deserialize(System.IO.Stream stream, UserAttrNotify instance)
    {
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        
        // Key bytes are field * 8 + wire type: 10 is field 1 length-delimited (1 * 8 + 2), and 16,
        // 24, 32 and 40 are fields 2 to 5 as varints.
        switch (keyByte)
        {
          case 10:
            if(instance.User == null)
              instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 16:
            instance.Diamond = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Starlight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.Fight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Seed = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Unknown or multi-byte keys are decoded in full, field 0 is rejected, and any other
          // field's value is skipped by its wire type.
          default:
            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }

    public static UserAttrNotify DeserializeLengthDelimited(System.IO.Stream stream, UserAttrNotify instance)
    {
      // Worked example: a prefix of 12 read at position 3 leaves Position at 4, so limit is 16.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Landing exactly on limit ends the message; overshooting it throws, and hitting end of
        // stream first throws EndOfStreamException.
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if(instance.User == null)
              instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 16:
            instance.Diamond = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Starlight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.Fight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Seed = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }

    public static UserAttrNotify DeserializeLength(System.IO.Stream stream, int length, UserAttrNotify instance)
    {
      // The byte count comes from the caller, so no prefix is read from the stream.
      long limit = stream.Position + length;
      while(true)
      {
        if(stream.Position >= limit)
        {
          if(stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if(instance.User == null)
              instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 16:
            instance.Diamond = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Starlight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.Fight = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Seed = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0: throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }

    public static void Serialize(System.IO.Stream stream, UserAttrNotify instance)
    {
      // Borrows a pooled scratch stream, which is pushed back at the end of the method.
      var msField1 = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if(instance.User == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("User is required by the proto specification.");
      stream.WriteByte(10);
      // User is serialized into the cleared scratch stream first because its length must be
      // written before its bytes.
      msField1.SetLength(0);
      La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField1, instance.User);
      var instanceUserSize = (uint)msField1.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instanceUserSize);
      msField1.WriteTo(stream);
      // The counters are always written, including when they are zero.
      stream.WriteByte(16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Diamond);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Starlight);
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Fight);
      stream.WriteByte(40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Seed);
      // Returns the scratch stream to the pool for reuse.
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField1);
    }

    /// <summary>
    /// Uses a fresh MemoryStream, so the array holds only this message, with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(UserAttrNotify instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes first to learn the length, then writes the varint length and the bytes, the form
    /// DeserializeLengthDelimited expects.
    /// </summary>
    public static void SerializeLengthDelimited(System.IO.Stream stream, UserAttrNotify instance)
    {
      var data = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}
