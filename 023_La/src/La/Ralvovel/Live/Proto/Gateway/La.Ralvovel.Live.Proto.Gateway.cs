/*
 * Converts three message types, LiveData, RoomAttr and RetetionAttr, to and from the protocol
 * buffer wire format using SilentOrbit's ProtocolParser. Each type has three readers: one reads
 * until the stream ends, one first reads a varint length prefix, and one takes a byte count from
 * the caller. The byte[] overloads wrap the buffer in a MemoryStream and hand it to the
 * read-to-end reader. Readers fill a passed-in instance, so a field missing from the input keeps
 * its prior value and a repeated field ends with its last value. SerializeLengthDelimited puts the
 * length of the SerializeToBytes output in front of it, which is the layout
 * DeserializeLengthDelimited reads back.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{
  using System.IO;
  using SilentOrbit.ProtocolBuffers;

  /// <summary>
  /// Holds eight scalar fields of a message. Fields 1 to 7 are ints carried as varints and field 8
  /// is a bool, matching the key bytes 8 through 64 in the readers and the writer.
  /// </summary>
  public class LiveData
  {
    public LiveData() {}

    public int Online { get; set; }

    public int Starlight { get; set; }

    public int Fight { get; set; }

    public int Status { get; set; }

    public int Views { get; set; }

    public int Duration { get; set; }

    public int MaxOnline { get; set; }

    public bool IsRectify { get; set; }

    /// <summary>
    /// Reads until the stream reports end of data, so the stream must hold only this message. For a
    /// message embedded among other data, use the length-prefixed or fixed-length reader.
    /// </summary>
    public static LiveData Deserialize(Stream stream)
    {
      var result = new LiveData();
      Deserialize(stream, result);
      return result;
    }

    public static LiveData DeserializeLengthDelimited(Stream stream)
    {
      var result = new LiveData();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    /// <summary>
    /// length counts bytes from the stream's current Position; the instance overload shows how a
    /// zero or negative value behaves.
    /// </summary>
    public static LiveData DeserializeLength(Stream stream, int length)
    {
      var result = new LiveData();
      DeserializeLength(stream, length, result);
      return result;
    }

    public static LiveData Deserialize(byte[] buffer)
    {
      var result = new LiveData();
      using (var memory = new MemoryStream(buffer))
      {
        Deserialize(memory, result);
      }
      return result;
    }

    /// <summary>
    /// Merges into an existing instance, so any field not present in buffer keeps the value the
    /// instance already had.
    /// </summary>
    public static LiveData Deserialize(byte[] buffer, LiveData instance)
    {
      using (var memory = new MemoryStream(buffer))
      {
        Deserialize(memory, instance);
      }
      return instance;
    }

    /// <summary>
    /// A protobuf key byte is (field number &lt;&lt; 3) | wire type, so 8 is field 1 as a varint,
    /// 16 is field 2, and so on up to 64 for field 8. Fields 1 to 15 fit in one key byte, so every
    /// known field is matched on the raw byte without first decoding a varint key.
    /// </summary>
    public static LiveData Deserialize(Stream stream, LiveData instance)
    {
      while (true)
      {
        // In this reader, a -1 from ReadByte where a key is expected is the normal end of the
        // message, not an error.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;

        switch (keyByte)
        {
          case 8:
            // The varint is read as 64 bits and cast to int, keeping the low 32 bits. A negative
            // int that Serialize wrote as a ten-byte varint, for example -1 as 0xFFFFFFFFFFFFFFFF,
            // comes back as -1.
            instance.Online = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.Starlight = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.Fight = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Status = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.Views = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.Duration = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 56:
            instance.MaxOnline = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 64:
            instance.IsRectify = ProtocolParser.ReadBool(stream);
            break;
          default:
            // Unknown fields arrive here. ReadKey finishes decoding a key that may span several
            // bytes, and SkipKey consumes that field's payload according to its wire type, so the
            // loop resumes at the next key.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 is never valid in protobuf, so a zero here means the reader has
            // fallen out of step with the data.
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static LiveData DeserializeLengthDelimited(Stream stream, LiveData instance)
    {
      // The prefix is a varint giving the body size, and adding the Position after the prefix
      // gives the absolute end. For example, a prefix of 5 read at offset 0 leaves Position at 1
      // and limit at 6. Reading Position needs a stream that supports it.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Landing exactly on limit ends the message. Landing beyond it means the last value ran
        // past the declared size, and that is rejected rather than accepted.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        // Inside a bounded message, running out of data before limit means the message is
        // truncated. The read-to-end reader instead treats end of stream as a normal finish.
        if (keyByte == -1)
          throw new EndOfStreamException();

        switch (keyByte)
        {
          case 8:
            instance.Online = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.Starlight = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.Fight = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Status = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.Views = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.Duration = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 56:
            instance.MaxOnline = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 64:
            instance.IsRectify = ProtocolParser.ReadBool(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static LiveData DeserializeLength(Stream stream, int length, LiveData instance)
    {
      // A length of 0 returns the instance untouched at the first check. A negative length puts
      // limit behind Position, so the method throws "Read past max limit" at once.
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
          throw new EndOfStreamException();

        switch (keyByte)
        {
          case 8:
            instance.Online = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.Starlight = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.Fight = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Status = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.Views = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.Duration = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 56:
            instance.MaxOnline = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 64:
            instance.IsRectify = ProtocolParser.ReadBool(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Writes all eight fields in field-number order, including fields that hold zero or false, so
    /// every key is always present in the output. For example, Online = 300 is written as 08 AC 02.
    /// </summary>
    public static void Serialize(Stream stream, LiveData instance)
    {
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      // Casting an int to ulong sign-extends it, so a negative value becomes a ten-byte varint,
      // and the readers' int cast turns it back.
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Online);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Starlight);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Fight);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
      stream.WriteByte(40);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Views);
      stream.WriteByte(48);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Duration);
      stream.WriteByte(56);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.MaxOnline);
      stream.WriteByte(64);
      ProtocolParser.WriteBool(stream, instance.IsRectify);
      ProtocolParser.Stack.Push(scratch);
    }

    /// <summary>
    /// Serializes into a fresh MemoryStream and returns a copy of the bytes written, with no length
    /// prefix.
    /// </summary>
    public static byte[] SerializeToBytes(LiveData instance)
    {
      using (var memory = new MemoryStream())
      {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// The body is built first so its byte count is known. The count is written as a varint,
    /// followed by the body.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, LiveData instance)
    {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }

  /// <summary>
  /// Three-field message whose field 1 is an unsigned 32-bit varint, while fields 2 and 3 are ints
  /// carried as 64-bit varints.
  /// </summary>
  public class RoomAttr
  {
    public RoomAttr() {}

    public uint Priv { get; set; }

    public int Guard { get; set; }

    public int Medal { get; set; }

    /// <summary>
    /// Stops only at end of stream, so the stream must contain just this message.
    /// </summary>
    public static RoomAttr Deserialize(Stream stream)
    {
      var result = new RoomAttr();
      Deserialize(stream, result);
      return result;
    }

    public static RoomAttr DeserializeLengthDelimited(Stream stream)
    {
      var result = new RoomAttr();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static RoomAttr DeserializeLength(Stream stream, int length)
    {
      var result = new RoomAttr();
      DeserializeLength(stream, length, result);
      return result;
    }

    public static RoomAttr Deserialize(byte[] buffer)
    {
      var result = new RoomAttr();
      using (var memory = new MemoryStream(buffer))
      {
        Deserialize(memory, result);
      }
      return result;
    }

    /// <summary>
    /// Merge overload: fields absent from buffer keep their current values in instance.
    /// </summary>
    public static RoomAttr Deserialize(byte[] buffer, RoomAttr instance)
    {
      using (var memory = new MemoryStream(buffer))
      {
        Deserialize(memory, instance);
      }
      return instance;
    }

    /// <summary>
    /// Key bytes 8, 16 and 24 are fields 1 to 3 as varints. Any other byte goes through ReadKey and
    /// SkipKey, so newer data with extra fields still parses.
    /// </summary>
    public static RoomAttr Deserialize(Stream stream, RoomAttr instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;

        switch (keyByte)
        {
          case 8:
            // Priv is read and written as a 32-bit unsigned varint with no cast, so values above
            // int.MaxValue survive the round trip.
            instance.Priv = ProtocolParser.ReadUInt32(stream);
            break;
          case 16:
            // As in LiveData, the 64-bit varint is cut to its low 32 bits by the int cast.
            instance.Guard = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.Medal = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static RoomAttr DeserializeLengthDelimited(Stream stream, RoomAttr instance)
    {
      // Same limit arithmetic as the other length-prefixed readers: the prefix value plus the
      // Position right after the prefix.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // An exact match with limit ends the loop; overshooting limit means a field ran past the
        // declared size and throws.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();

        switch (keyByte)
        {
          case 8:
            instance.Priv = ProtocolParser.ReadUInt32(stream);
            break;
          case 16:
            instance.Guard = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.Medal = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static RoomAttr DeserializeLength(Stream stream, int length, RoomAttr instance)
    {
      // A length of 0 returns at once; a negative length throws on the first check because
      // Position is already past limit.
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
          throw new EndOfStreamException();

        switch (keyByte)
        {
          case 8:
            instance.Priv = ProtocolParser.ReadUInt32(stream);
            break;
          case 16:
            instance.Guard = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.Medal = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Writes all three fields unconditionally. An all-zero RoomAttr produces the six bytes 08 00
    /// 10 00 18 00.
    /// </summary>
    public static void Serialize(Stream stream, RoomAttr instance)
    {
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt32(stream, instance.Priv);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Guard);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Medal);
      ProtocolParser.Stack.Push(scratch);
    }

    public static byte[] SerializeToBytes(RoomAttr instance)
    {
      using (var memory = new MemoryStream())
      {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// For the all-zero case above, the output is the prefix byte 06 followed by those six bytes.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, RoomAttr instance)
    {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }

  /// <summary>
  /// Four int fields numbered 1 to 4, each encoded as a varint under the key bytes 8, 16, 24 and
  /// 32.
  /// </summary>
  public class RetetionAttr
  {
    public RetetionAttr() {}

    public int AliveTime { get; set; }

    public int NowTime { get; set; }

    public int StartTime { get; set; }

    public int Id { get; set; }

    /// <summary>
    /// Reads until the stream ends; the length-based readers are for a message that sits inside a
    /// larger stream.
    /// </summary>
    public static RetetionAttr Deserialize(Stream stream)
    {
      var result = new RetetionAttr();
      Deserialize(stream, result);
      return result;
    }

    public static RetetionAttr DeserializeLengthDelimited(Stream stream)
    {
      var result = new RetetionAttr();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static RetetionAttr DeserializeLength(Stream stream, int length)
    {
      var result = new RetetionAttr();
      DeserializeLength(stream, length, result);
      return result;
    }

    public static RetetionAttr Deserialize(byte[] buffer)
    {
      var result = new RetetionAttr();
      using (var memory = new MemoryStream(buffer))
      {
        Deserialize(memory, result);
      }
      return result;
    }

    /// <summary>
    /// Merge overload: fields absent from buffer keep their existing values in instance.
    /// </summary>
    public static RetetionAttr Deserialize(byte[] buffer, RetetionAttr instance)
    {
      using (var memory = new MemoryStream(buffer))
      {
        Deserialize(memory, instance);
      }
      return instance;
    }

    /// <summary>
    /// Any key byte other than the four listed, such as one for field 5 or for field 1 with a
    /// different wire type, takes the skip path.
    /// </summary>
    public static RetetionAttr Deserialize(Stream stream, RetetionAttr instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;

        switch (keyByte)
        {
          case 8:
            // The time values are stored as int, so a varint wider than 32 bits loses its high
            // bits in this cast.
            instance.AliveTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.NowTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.StartTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Id = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static RetetionAttr DeserializeLengthDelimited(Stream stream, RetetionAttr instance)
    {
      // The varint prefix plus the Position after it marks where this message's bytes end.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // The loop stops exactly at limit; a position beyond it means the last field overran the
        // declared size.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          throw new ProtocolBufferException("Read past max limit");
        }

        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();

        switch (keyByte)
        {
          case 8:
            instance.AliveTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.NowTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.StartTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Id = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static RetetionAttr DeserializeLength(Stream stream, int length, RetetionAttr instance)
    {
      // A zero length returns the instance unchanged; a negative one throws immediately.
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
          throw new EndOfStreamException();

        switch (keyByte)
        {
          case 8:
            instance.AliveTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.NowTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 24:
            instance.StartTime = (int)ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Id = (int)ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Writes fields 1 to 4 in order whether or not they are zero, so an all-zero instance still
    /// yields eight bytes.
    /// </summary>
    public static void Serialize(Stream stream, RetetionAttr instance)
    {
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.AliveTime);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.NowTime);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.StartTime);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
      ProtocolParser.Stack.Push(scratch);
    }

    /// <summary>
    /// Returns a copy of the serialized bytes with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(RetetionAttr instance)
    {
      using (var memory = new MemoryStream())
      {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// Writes a varint byte count followed by the message bytes, the layout
    /// DeserializeLengthDelimited reads back.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, RetetionAttr instance)
    {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}
