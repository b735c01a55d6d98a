/*
 * Maps two small messages to and from the protocol buffer wire format through SilentOrbit's
 * ProtocolParser. ZanUp carries two varint fields, keys 8 and 16 for fields 1 and 2. ZanNotify
 * carries fields 1 and 4 as varints, with RoomAttr and User embedded as length-prefixed fields 2
 * and 3. Each class has the same static methods: Deserialize overloads that read to end of stream,
 * after a varint length prefix, or for a caller-given length, plus Serialize with byte-array and
 * length-prefixed wrappers built on it.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway {
  /// <summary>
  /// 赞广播
  /// </summary>
  public class ZanUp {
    /// <summary>
    /// 房间展示id
    /// </summary>
    public int Owid { get; set; }
    
    /// <summary>
    /// 颜色
    /// </summary>
    public int Color { get; set; }
  
    /// <summary>
    /// Reads to end of stream, so the stream must hold only this message.
    /// </summary>
    public static ZanUp Deserialize(Stream stream)
    {
      var instance = new ZanUp();
      Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads a varint byte count first, then the body, matching SerializeLengthDelimited.
    /// </summary>
    public static ZanUp DeserializeLengthDelimited(Stream stream)
    {
      var instance = new ZanUp();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// The body length is supplied by the caller; no prefix is read.
    /// </summary>
    public static ZanUp DeserializeLength(Stream stream, int length)
    {
      var instance = new ZanUp();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static ZanUp Deserialize(byte[] buffer)
    {
      var instance = new ZanUp();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Merges into an existing instance, so Owid or Color keeps its current value when its key is
    /// absent from the buffer.
    /// </summary>
    public static ZanUp Deserialize(byte[] buffer, ZanUp instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static ZanUp Deserialize(Stream stream, ZanUp instance)
    {
      // Key 8 is field 1 and key 16 is field 2, both wire type 0 (varint). Any other first byte
      // goes to full key decoding, so longer or unexpected keys can be skipped.
      while (true)
      {
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          case -1:
            // End of data ends the message normally here; there is no length to check against.
            return instance;
            
          case 8:
            // Read as a 64-bit varint and cast to int, which keeps the low 32 bits. For example, a
            // value written as -2 travels as the ulong 0xFFFFFFFFFFFFFFFE and reads back as -2. A
            // repeated key overwrites the earlier value.
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
            
          case 16:
            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            // Unknown fields are skipped by wire type, so a message with extra fields can still be
            // read. A decoded field number of 0 means the stream is out of step.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static ZanUp DeserializeLengthDelimited(Stream stream, ZanUp instance)
    {
      // The prefix becomes an absolute end position. For example, a prefix of 4 read from position
      // 0 leaves Position at 1 and limit at 5. Keys 8 and 16, each followed by a one-byte value,
      // then end exactly at 5.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Overshooting limit means a field extended past the declared length, which is reported as
        // an error instead of being accepted.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          // Running out of data before limit is an error in the bounded loops.
          case -1:
            throw new EndOfStreamException();
          case 0:
            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
            
          case 16:
            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static ZanUp DeserializeLength(Stream stream, int length, ZanUp instance)
    {
      // Like DeserializeLengthDelimited, but the end comes from the length argument, so a length
      // of 0 returns without reading.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          case -1:
            throw new EndOfStreamException();
          case 0:
            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
            
          case 16:
            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static void Serialize(Stream stream, ZanUp instance)
    {
      var tmp = ProtocolParser.Stack.Pop();
      // Both fields are always written in field order, even when 0. With Owid 5 and Color 2, the
      // output is the four bytes 8, 5, 16, 2.
      stream.WriteByte(8);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      stream.WriteByte(16);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
      ProtocolParser.Stack.Push(tmp);
    }
    
    /// <summary>
    /// Returns a copy of the serialized bytes from a MemoryStream.
    /// </summary>
    public static byte[] SerializeToBytes(ZanUp instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Serializes first to learn the byte count, then writes that count as a varint before the
    /// body. For the four bytes in the example above, the prefix is the single byte 4.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, ZanUp instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
  /// <summary>
  /// 赞广播
  /// </summary>
  public class ZanNotify {
    /// <summary>
    /// 房间展示id
    /// </summary>
    public int Owid { get; set; }
    
    public RoomAttr RoomAttr { get; set; }
    
    public User User { get; set; }
    
    public int Color { get; set; }
  
    /// <summary>
    /// Reads to end of stream, so nothing may follow the message in it.
    /// </summary>
    public static ZanNotify Deserialize(Stream stream)
    {
      var instance = new ZanNotify();
      Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Expects the varint length prefix that SerializeLengthDelimited writes.
    /// </summary>
    public static ZanNotify DeserializeLengthDelimited(Stream stream)
    {
      var instance = new ZanNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static ZanNotify DeserializeLength(Stream stream, int length)
    {
      var instance = new ZanNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static ZanNotify Deserialize(byte[] buffer)
    {
      var instance = new ZanNotify();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Fills an existing instance. Absent scalars keep their values, and a present RoomAttr or User
    /// is merged into rather than replaced.
    /// </summary>
    public static ZanNotify Deserialize(byte[] buffer, ZanNotify instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static ZanNotify Deserialize(Stream stream, ZanNotify instance)
    {
      // Keys match field numbers 1 to 4: 8 and 32 are varints, while 18 and 26 are
      // length-delimited embedded messages.
      while (true)
      {
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          case -1:
            return instance;
            
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
              // An existing RoomAttr absorbs a repeated field 2 by merging; a new one is created
              // only when none exists yet. User follows the same rule for field 3.
              if (instance.RoomAttr == null)
                instance.RoomAttr = global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            break;
          case 26:
              if (instance.User == null)
                instance.User = global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            break;
          case 32:
            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static ZanNotify DeserializeLengthDelimited(Stream stream, ZanNotify instance)
    {
      // limit is absolute: the prefix value plus the position just after the prefix.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Returning only when Position equals limit exactly confirms that the nested RoomAttr and
        // User reads, which consume their own prefixes, ended on a field boundary.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          case -1:
            throw new EndOfStreamException();
          // Byte 0 is rejected before key decoding because field number 0 does not exist in
          // protobuf.
          case 0:
            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
              if (instance.RoomAttr == null)
                instance.RoomAttr = global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            break;
          case 26:
              if (instance.User == null)
                instance.User = global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            break;
          case 32:
            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static ZanNotify DeserializeLength(Stream stream, int length, ZanNotify instance)
    {
      // The caller's length replaces the prefix; the rest of the loop matches
      // DeserializeLengthDelimited.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          case -1:
            throw new EndOfStreamException();
          case 0:
            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
              if (instance.RoomAttr == null)
                instance.RoomAttr = global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            break;
          case 26:
              if (instance.User == null)
                instance.User = global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            break;
          case 32:
            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static void Serialize(Stream stream, ZanNotify instance)
    {
      // The scratch buffer lets each embedded message be written out before its length is known,
      // then copied in behind a varint length.
      var tmp = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // RoomAttr and User are required. These checks come after earlier fields have been written,
      // so the stream may already hold part of the message when they throw.
      if (instance.RoomAttr == null)
        throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
      stream.WriteByte(18);
      tmp.SetLength(0);
        global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(tmp, instance.RoomAttr);
      uint RoomAttr_lengthHeader = (uint)tmp.Length;
      ProtocolParser.WriteUInt32(stream, RoomAttr_lengthHeader);
      tmp.WriteTo(stream);
      if (instance.User == null)
        throw new ProtocolBufferException("User is required by the proto specification.");
      stream.WriteByte(26);
      // The buffer is cleared so that the User bytes do not follow leftover RoomAttr bytes.
      tmp.SetLength(0);
        global::La.Ralvovel.Live.Proto.Gateway.User.Serialize(tmp, instance.User);
      uint User_lengthHeader = (uint)tmp.Length;
      ProtocolParser.WriteUInt32(stream, User_lengthHeader);
      tmp.WriteTo(stream);
      // Color is always written, even when 0.
      stream.WriteByte(32);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
      // Returns the scratch buffer to the shared stack for the next Serialize call.
      ProtocolParser.Stack.Push(tmp);
    }
    
    public static byte[] SerializeToBytes(ZanNotify instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// The length is taken from the fully serialized bytes. This pairs with
    /// DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, ZanNotify instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
