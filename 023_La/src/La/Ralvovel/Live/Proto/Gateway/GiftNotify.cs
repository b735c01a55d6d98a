/*
 * Maps a gift notification message to and from the protocol buffer wire format through
 * SilentOrbit's ProtocolParser helpers. The static Deserialize overloads either create an instance
 * or reuse the one given, and each ends in one of three loops. Deserialize(Stream, instance) reads
 * to end of stream, DeserializeLengthDelimited first reads a varint length prefix, and
 * DeserializeLength takes the length from the caller. The three embedded messages are read through
 * their own DeserializeLengthDelimited, so each carries its own prefix. Serialize writes fields 1
 * to 10 in order, and SerializeToBytes and SerializeLengthDelimited are built on it.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway {
  /// <summary>
  /// The scalar fields are plain ints carried as varints. RoomAttr and User must be non-null before
  /// Serialize is called; RetetionAttr may be null and is then left off the wire.
  /// </summary>
  public class GiftNotify {
    /// <summary>
    /// 房间展示id
    /// </summary>
    public int Owid { get; set; }
    
    public RoomAttr RoomAttr { get; set; }
    
    public User User { get; set; }
    
    /// <summary>
    /// combo为1时,为礼物数
    /// </summary>
    public int Combo { get; set; }
    
    /// <summary>
    /// combo打包时，打包id，递增
    /// </summary>
    public int ComboId { get; set; }
    
    /// <summary>
    /// 礼物id
    /// </summary>
    public int Gid { get; set; }
    
    /// <summary>
    /// 礼物营销attr
    /// </summary>
    public int AttrId { get; set; }
    
    /// <summary>
    ///作废
    /// </summary>
    public int Count { get; set; }
    
    /// <summary>
    /// 留存attr
    /// </summary>
    public RetetionAttr RetetionAttr { get; set; }
    
    /// <summary>
    /// 幸运礼物倍数
    /// </summary>
    public int LuckyMulti { get; set; }
  
    /// <summary>
    /// Reads until the stream reports end of data, so the stream must hold this message and nothing
    /// after it.
    /// </summary>
    public static GiftNotify Deserialize(Stream stream)
    {
      var instance = new GiftNotify();
      Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Expects a varint byte count before the message body, which is the form
    /// SerializeLengthDelimited writes.
    /// </summary>
    public static GiftNotify DeserializeLengthDelimited(Stream stream)
    {
      var instance = new GiftNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// For a body whose size is known from outside; no prefix is read.
    /// </summary>
    public static GiftNotify DeserializeLength(Stream stream, int length)
    {
      var instance = new GiftNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static GiftNotify Deserialize(byte[] buffer)
    {
      var instance = new GiftNotify();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Fills the given instance instead of a new one. Fields missing from the buffer keep their
    /// current values, and nested messages that are already present are merged into.
    /// </summary>
    public static GiftNotify Deserialize(byte[] buffer, GiftNotify instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static GiftNotify Deserialize(Stream stream, GiftNotify instance)
    {
      // Each key byte is (field number << 3) | wire type. So 8 is field 1 as a varint, 18 is field
      // 2 length-delimited, 74 is field 9 length-delimited and 80 is field 10 varint. Single-byte
      // keys for known fields are matched directly; every other byte goes through ReadKey.
      while (true)
      {
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          // End of stream is the only normal exit of this overload, so a message cut off between
          // fields still returns the fields read so far.
          case -1:
            return instance;
            
          case 8:
            // The varint is read as 64 bits and narrowed. A negative int written as its
            // sign-extended ulong, for example -1 as 0xFFFFFFFFFFFFFFFF, comes back as -1 because
            // the cast keeps the low 32 bits. A repeated field 1 overwrites the earlier value.
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
              // A second occurrence of field 2 merges into the RoomAttr already read instead of
              // replacing it, as the protobuf rules for embedded messages require.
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
            instance.Combo = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.ComboId = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 56:
            instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 64:
            instance.Count = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 74:
              if (instance.RetetionAttr == null)
                instance.RetetionAttr = global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
            break;
          case 80:
            instance.LuckyMulti = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            // Keys for fields above 15, or with a wire type not listed above, are decoded in full.
            // Unknown fields are skipped by wire type so that messages with extra fields can still
            // be read.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                // Field number 0 is never valid in protobuf, so it signals a misaligned or corrupt
                // stream.
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
    }
    
    public static GiftNotify DeserializeLengthDelimited(Stream stream, GiftNotify instance)
    {
      // limit becomes an absolute stream position. For example, a prefix of 5 read so that
      // Position is then 11 gives a limit of 16. Because Position is used, the stream must support
      // it.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // The bound is checked only between fields. A field that runs past limit is therefore
        // caught here, after it has been read, and reported as an error.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        switch (keyByte)
        {
          // Unlike the unbounded overload, running out of data before limit is an error.
          case -1:
            throw new EndOfStreamException();
          // Byte 0 is rejected up front here, while the unbounded overload sends it to its default
          // branch.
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
            instance.Combo = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.ComboId = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 56:
            instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 64:
            instance.Count = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 74:
              if (instance.RetetionAttr == null)
                instance.RetetionAttr = global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
            break;
          case 80:
            instance.LuckyMulti = (int)ProtocolParser.ReadUInt64(stream);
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
    
    public static GiftNotify DeserializeLength(Stream stream, int length, GiftNotify instance)
    {
      // Same loop as DeserializeLengthDelimited, with the caller's length in place of the prefix.
      // A length of 0 returns the instance unchanged.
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
            instance.Combo = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.ComboId = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 56:
            instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 64:
            instance.Count = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 74:
              if (instance.RetetionAttr == null)
                instance.RetetionAttr = global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
              else
                global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
            break;
          case 80:
            instance.LuckyMulti = (int)ProtocolParser.ReadUInt64(stream);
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
    
    public static void Serialize(Stream stream, GiftNotify instance)
    {
      // A scratch buffer from ProtocolParser's shared stack holds each nested message, so its byte
      // length is known before the length prefix is written. The buffer is pushed back at the end.
      var tmp = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // This check comes after field 1 has been written, so the target stream can already hold
      // part of the message when the exception is thrown.
      if (instance.RoomAttr == null)
        throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
      stream.WriteByte(18);
      // Clearing the scratch buffer drops the bytes of any earlier nested message before this one
      // is written.
      tmp.SetLength(0);
        global::La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(tmp, instance.RoomAttr);
      uint RoomAttr_lengthHeader = (uint)tmp.Length;
      // The varint prefix is written, then the body is copied, matching what
      // DeserializeLengthDelimited reads back.
      ProtocolParser.WriteUInt32(stream, RoomAttr_lengthHeader);
      tmp.WriteTo(stream);
      if (instance.User == null)
        throw new ProtocolBufferException("User is required by the proto specification.");
      stream.WriteByte(26);
      tmp.SetLength(0);
        global::La.Ralvovel.Live.Proto.Gateway.User.Serialize(tmp, instance.User);
      uint User_lengthHeader = (uint)tmp.Length;
      ProtocolParser.WriteUInt32(stream, User_lengthHeader);
      tmp.WriteTo(stream);
      // Scalar fields are written even when zero, so every message carries fields 1, 4 to 8 and
      // 10. A negative value is cast to ulong and takes ten varint bytes; Count is handled the
      // same way.
      stream.WriteByte(32);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Combo);
      stream.WriteByte(40);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.ComboId);
      stream.WriteByte(48);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Gid);
      stream.WriteByte(56);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.AttrId);
      stream.WriteByte(64);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.Count);
      // RetetionAttr is optional. When it is null, key 74 is left out, and a reader deserializing
      // into an existing instance keeps whatever value that instance had.
      if(instance.RetetionAttr != null)
      {
        stream.WriteByte(74);
        tmp.SetLength(0);
          global::La.Ralvovel.Live.Proto.Gateway.RetetionAttr.Serialize(tmp, instance.RetetionAttr);
        uint RetetionAttr_lengthHeader = (uint)tmp.Length;
        ProtocolParser.WriteUInt32(stream, RetetionAttr_lengthHeader);
        tmp.WriteTo(stream);
      }
      stream.WriteByte(80);
        ProtocolParser.WriteUInt64(stream, (ulong)instance.LuckyMulti);
      ProtocolParser.Stack.Push(tmp);
    }
    
    /// <summary>
    /// Serializes into a fresh MemoryStream and returns a copy of its contents.
    /// </summary>
    public static byte[] SerializeToBytes(GiftNotify instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// The whole message is serialized first because its byte count must come before it. This pairs
    /// with DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, GiftNotify instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
