/*
 * Holds a ten-field message and converts it to and from the protocol buffers wire format using
 * SilentOrbit's ProtocolParser helpers. Every Deserialize entry point either creates an instance
 * or takes one to fill, then runs one of three field loops. The loops are the same except for
 * where they stop: at end of stream, after a varint length prefix's worth of bytes, or after a
 * length the caller gives. The nested RoomAttr, User and RetetionAttr messages are read and
 * written by those types' own length-delimited methods. Serialize writes fields in field-number
 * order, borrowing a scratch MemoryStream from the parser's shared Stack to measure each nested
 * message before writing its length.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{
  public class RedEnvelopeNotify
  {
    /// <summary>
    /// Field 1, a varint. Int fields are written as their value cast to ulong, so a negative value
    /// is sign-extended to a ten-byte varint; the (int) cast on read turns it back into the same
    /// value, for example -1 comes back as -1.
    /// </summary>
    public int Owid { get; set; }
    /// <summary>
    /// Field 2, required on write: Serialize throws if it is null.
    /// </summary>
    public RoomAttr RoomAttr { get; set; }
    /// <summary>
    /// Field 3, required on write like RoomAttr.
    /// </summary>
    public User User { get; set; }
    public int Rid { get; set; }
    public int Type { get; set; }
    public int Amount { get; set; }
    /// <summary>
    /// Field 7, optional: left out of the output when null.
    /// </summary>
    public string Txt { get; set; }
    /// <summary>
    /// Field 8, optional: left out of the output when null.
    /// </summary>
    public RetetionAttr RetetionAttr { get; set; }
    /// <summary>
    /// Field 9, the only unsigned field, written and read as a 32-bit varint.
    /// </summary>
    public uint Key { get; set; }
    public int BoxType { get; set; }
    /// <summary>
    /// Reads the whole rest of the stream as one message into a new instance.
    /// </summary>
    public static RedEnvelopeNotify Deserialize(System.IO.Stream stream)
    {
      var instance = new RedEnvelopeNotify();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads a varint length prefix, then exactly that many bytes of message.
    /// </summary>
    public static RedEnvelopeNotify DeserializeLengthDelimited(System.IO.Stream stream)
    {
      var instance = new RedEnvelopeNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes, with no prefix; the stream must support Position.
    /// </summary>
    public static RedEnvelopeNotify DeserializeLength(System.IO.Stream stream, int length)
    {
      var instance = new RedEnvelopeNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static RedEnvelopeNotify Deserialize(byte[] buffer)
    {
      var instance = new RedEnvelopeNotify();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into an existing instance: fields absent from buffer keep their current values, and
    /// nested messages are merged rather than replaced.
    /// </summary>
    public static RedEnvelopeNotify Deserialize(byte[] buffer, RedEnvelopeNotify instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Only end of stream ends this loop, so the stream must hold nothing after this message.
    /// </summary>
    public static RedEnvelopeNotify Deserialize(System.IO.Stream stream, RedEnvelopeNotify instance)
    {
      while(true)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          break;
        
        // Known keys are matched as single bytes, where key = field number * 8 + wire type; for
        // example 18 = 2 * 8 + 2 (field 2, length-delimited) and 72 = 9 * 8 + 0 (field 9, varint).
        // Field numbers 1 to 15 always fit in one key byte.
        switch (keyByte)
        {
          case 8:
            // The (int) cast keeps the low 32 bits of the decoded varint; if a field repeats, the
            // later value overwrites the earlier one.
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            // When RoomAttr already exists, the nested bytes are merged into that object, so
            // repeated occurrences accumulate into one object instead of replacing it.
            if(instance.RoomAttr == null)
              instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if(instance.User == null)
              instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 32:
            instance.Rid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.Amount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 58:
            instance.Txt = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 66:
            if(instance.RetetionAttr == null)
              instance.RetetionAttr = La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
            continue;
          case 72:
            instance.Key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            continue;
          case 80:
            instance.BoxType = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Any other first byte is treated as the start of a key that may be several bytes long.
          // ReadKey finishes decoding it, field 0 is rejected, and SkipKey discards the value
          // according to its wire type, so unknown fields do not stop the read.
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

    public static RedEnvelopeNotify DeserializeLengthDelimited(System.IO.Stream stream, RedEnvelopeNotify instance)
    {
      // Worked example: a prefix of 5 read starting at position 0 leaves Position at 1, so limit
      // is 6 and the loop ends once 5 message bytes have been consumed.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Reaching limit exactly ends the message. A nested read that went past it throws, and end
        // of stream before limit throws EndOfStreamException below.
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
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.RoomAttr == null)
              instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if(instance.User == null)
              instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 32:
            instance.Rid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.Amount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 58:
            instance.Txt = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 66:
            if(instance.RetetionAttr == null)
              instance.RetetionAttr = La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
            continue;
          case 72:
            instance.Key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            continue;
          case 80:
            instance.BoxType = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static RedEnvelopeNotify DeserializeLength(System.IO.Stream stream, int length, RedEnvelopeNotify instance)
    {
      // Works like DeserializeLengthDelimited, except the byte count comes from the caller instead
      // of a prefix in the stream.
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
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.RoomAttr == null)
              instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if(instance.User == null)
              instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 32:
            instance.Rid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.Amount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 58:
            instance.Txt = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 66:
            if(instance.RetetionAttr == null)
              instance.RetetionAttr = La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
            else
              La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
            continue;
          case 72:
            instance.Key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            continue;
          case 80:
            instance.BoxType = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static void Serialize(System.IO.Stream stream, RedEnvelopeNotify instance)
    {
      // Borrows a pooled scratch stream; it is reused for every nested message below and pushed
      // back at the end.
      var msField1 = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Scalar fields are written every time, even when their value is zero.
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      if(instance.RoomAttr == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("RoomAttr is required by the proto specification.");
      stream.WriteByte(18);
      // Clearing the scratch stream before each nested message keeps earlier bytes out. The nested
      // message goes to scratch first because its byte length has to be written ahead of it on the
      // wire.
      msField1.SetLength(0);
      La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(msField1, instance.RoomAttr);
      var instanceRoomAttrSize = (uint)msField1.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instanceRoomAttrSize);
      msField1.WriteTo(stream);
      if(instance.User == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("User is required by the proto specification.");
      stream.WriteByte(26);
      msField1.SetLength(0);
      La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField1, instance.User);
      var instanceUserSize = (uint)msField1.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instanceUserSize);
      msField1.WriteTo(stream);
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Rid);
      stream.WriteByte(40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
      stream.WriteByte(48);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Amount);
      // Txt is encoded as UTF-8 under key 58 (field 7, length-delimited).
      if(instance.Txt != null)
      {
        stream.WriteByte(58);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Txt));
      }
      if(instance.RetetionAttr != null)
      {
        stream.WriteByte(66);
        msField1.SetLength(0);
        La.Ralvovel.Live.Proto.Gateway.RetetionAttr.Serialize(msField1, instance.RetetionAttr);
        var instanceRetetionAttrSize = (uint)msField1.Length;
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instanceRetetionAttrSize);
        msField1.WriteTo(stream);
      }
      stream.WriteByte(72);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Key);
      stream.WriteByte(80);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.BoxType);
      // Returns the scratch stream to the pool for the next Serialize call.
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField1);
    }

    /// <summary>
    /// Uses a fresh MemoryStream, so the returned array holds only this message, with no length
    /// prefix.
    /// </summary>
    public static byte[] SerializeToBytes(RedEnvelopeNotify instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes the whole message first to learn its length, then writes a varint length prefix
    /// followed by the bytes; DeserializeLengthDelimited reads this form back.
    /// </summary>
    public static void SerializeLengthDelimited(System.IO.Stream stream, RedEnvelopeNotify instance)
    {
      var data = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}
