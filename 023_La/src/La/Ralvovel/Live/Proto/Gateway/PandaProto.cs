/*
 * Encodes and decodes four message types in the protocol buffer wire format through the
 * SilentOrbit ProtocolParser helpers: one message with integers, two required nested messages and
 * an optional string, one with an integer and an optional string, and two with three integers
 * each. Each class has plain properties and the same static methods. The create-an-instance and
 * byte-array overloads all lead into one of three decode loops: read to end of stream, read a
 * varint length prefix first, or use a caller-given length. Decoding merges into the instance it
 * is given, so a reused object keeps the values of fields missing from the input. All encoding
 * goes through Serialize, which borrows a scratch stream from the shared ProtocolParser.Stack and
 * pushes it back before returning normally; SerializeToBytes and SerializeLengthDelimited wrap it.
 */
namespace La.Ralvovel.Live.Proto.Gateway {
    //Message 用户等级提升

  public class UserLevelUpNotify {
    /// <summary>
    /// Field 1, sent as a varint. A negative value is written as its 64-bit sign extension and cut
    /// back to its low 32 bits on read.
    /// </summary>
    public int Owid { get; set; }
    /// <summary>
    /// Field 2, a nested message that Serialize requires to be non-null. Decoding merges into an
    /// existing object here instead of replacing it.
    /// </summary>
    public RoomAttr RoomAttr { get; set; }
    /// <summary>
    /// Field 3, also a required nested message, with the same null and merge rules as RoomAttr.
    /// </summary>
    public User User { get; set; }
    /// <summary>
    /// Fields 4 to 7 are plain varints, always written by Serialize even when zero.
    /// </summary>
    public int NextLevel { get; set; }
    public int NeedDiamod { get; set; }
    public int Percent { get; set; }
    public int Type { get; set; }
    /// <summary>
    /// Field 8, an optional UTF-8 string. When it is null Serialize leaves the field out, and
    /// decoding then leaves it null.
    /// </summary>
    public string Tips { get; set; }

    /// <summary>
    /// Reads fields until the stream reports its end. The stream must therefore hold this one
    /// message and nothing after it.
    /// </summary>
    public static UserLevelUpNotify Deserialize(System.IO.Stream stream){
      UserLevelUpNotify instance = new UserLevelUpNotify();
      Deserialize(stream, instance);
      return instance;
    }
    /// <summary>
    /// Reads a varint byte count first and stops at exactly that many bytes. This lets several
    /// messages sit back to back in one stream.
    /// </summary>
    public static UserLevelUpNotify DeserializeLengthDelimited(System.IO.Stream stream){
      UserLevelUpNotify instance = new UserLevelUpNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    /// <summary>
    /// Like the length-delimited form, except the caller supplies the byte count instead of reading
    /// a prefix from the stream.
    /// </summary>
    public static UserLevelUpNotify DeserializeLength(System.IO.Stream stream, int length){
      UserLevelUpNotify instance = new UserLevelUpNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    /// <summary>
    /// Wraps the whole array in a MemoryStream, so every byte of the buffer is treated as part of
    /// one message.
    /// </summary>
    public static UserLevelUpNotify Deserialize(byte[] buffer){
      UserLevelUpNotify instance = new UserLevelUpNotify();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Merges the buffer into an existing instance. Fields missing from the buffer keep the values
    /// they already had.
    /// </summary>
    public static UserLevelUpNotify Deserialize(byte[] buffer, UserLevelUpNotify instance) {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static UserLevelUpNotify Deserialize(System.IO.Stream stream, UserLevelUpNotify instance){
      while(true)
      {
        // Each field starts with a key, (field number << 3) | wire type. For field numbers 1 to 15
        // the key fits in one byte, which is the only form the cases below match directly.
        int keyByte = stream.ReadByte();
        // In this variant, reaching the end of the stream is the normal way to finish, so an empty
        // stream returns the instance unchanged.
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key 8 is field 1, wire type 0 (varint). Example: the bytes 08 96 01 set Owid to 150,
          // because 0x16 + (1 << 7) = 150.
          case 8:
            // The cast keeps only the low 32 bits, which is how a sign-extended negative value
            // comes back intact.
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 18 is field 2, wire type 2 (length-delimited). The nested reader consumes the
          // length prefix itself.
          case 18:
            // If the field appears twice, the second copy is merged into the object built from the
            // first, as the protocol buffer rule for nested messages requires.
            if (instance.RoomAttr == null)
              instance.RoomAttr = Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          // Key 26 is field 3, wire type 2, handled with the same merge-or-create choice as
          // RoomAttr.
          case 26:
            if (instance.User == null)
              instance.User = Gateway.User.DeserializeLengthDelimited(stream);
            else
              Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          // Keys 32, 40, 48 and 56 are fields 4 to 7 as varints. A later copy of the same field
          // overwrites the earlier value.
          case 32:
            instance.NextLevel = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.NeedDiamod = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.Percent = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 66 is field 8, wire type 2. It is the length-delimited string counterpart of what
          // Serialize writes with WriteBytes.
          case 66:
            instance.Tips = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            // Any other key is decoded in full here, starting from the byte already read. This
            // covers multi-byte keys for field numbers 16 and up, and known fields sent with an
            // unexpected wire type.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                // Field number 0 is never valid in the wire format. Reaching it usually means
                // decoding has lost its place in the byte stream.
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                // Unknown fields are skipped so that senders with extra fields still decode. Their
                // data is thrown away, not kept on the instance.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      // Returns the same object that was passed in, so callers can chain or reassign without a
      // copy.
      return instance;
    }
  
    public static UserLevelUpNotify DeserializeLengthDelimited(System.IO.Stream stream, UserLevelUpNotify instance){
      // The prefix counts only the body bytes that follow it, so the limit is measured from
      // Position after the prefix has been read. The stream must support Position. Example: a
      // prefix of 5 that leaves Position at 10 gives a limit of 15.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Landing exactly on the limit ends the message. Landing past it means a field's value ran
        // across the message boundary, and that is reported as an error instead of being accepted.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // Unlike the read-to-end variant, an end of stream before the limit throws here, because
        // the prefix promised more bytes.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // If a nested body reads past this message's limit, the overrun is only caught at the
          // limit check at the top of the next loop turn.
          case 18:
            if (instance.RoomAttr == null)
              instance.RoomAttr = Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if (instance.User == null)
              instance.User = Gateway.User.DeserializeLengthDelimited(stream);
            else
              Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 32:
            instance.NextLevel = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.NeedDiamod = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.Percent = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 66:
            instance.Tips = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static UserLevelUpNotify DeserializeLength(System.IO.Stream stream, int length, UserLevelUpNotify instance){
      // No prefix is read; the limit is the current Position plus the given length. For example,
      // Position 40 with length 12 gives 52. A length of 0 returns at once, and a negative length
      // throws "Read past max limit" on the first check.
      long limit = stream.Position + length;
      while(true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // The caller's length promised more bytes, so an early end of stream is an error here as
        // well.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            // The nested reader is still length-prefixed, even though the outer message length
            // came from the caller.
            if (instance.RoomAttr == null)
              instance.RoomAttr = Gateway.RoomAttr.DeserializeLengthDelimited(stream);
            else
              Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
            continue;
          case 26:
            if (instance.User == null)
              instance.User = Gateway.User.DeserializeLengthDelimited(stream);
            else
              Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 32:
            instance.NextLevel = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.NeedDiamod = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.Percent = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.Type = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 66:
            instance.Tips = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static void Serialize(System.IO.Stream stream, UserLevelUpNotify instance)
    {
      // Borrows a scratch stream from the shared ProtocolParser.Stack. Nested messages are encoded
      // into it first, because their length prefix has to be written before their bytes.
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Key 8 marks field 1 as a varint. Scalars are written with no zero check, so fields 1 and 4
      // to 7 are always in the output.
      stream.WriteByte(8);
      // Casting a negative int to ulong sign-extends it. For example, -1 becomes
      // 0xFFFFFFFFFFFFFFFF and takes 10 varint bytes; decoding casts it back to int and gets -1.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // Field 1 is already on the output stream at this point, so a caller that catches this
      // exception is left with partly written output.
      if (instance.RoomAttr == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("RoomAttr is required by the proto specification.");
        stream.WriteByte(18);
        // Clearing the scratch buffer lets the same buffer hold RoomAttr now and User afterwards.
        msField.SetLength(0L);
        Gateway.RoomAttr.Serialize(msField, instance.RoomAttr);
        // The measured byte count becomes the varint prefix. For example, a 300-byte body gives
        // the prefix bytes AC 02 after key 18.
        uint keyRoomAttr = (uint)msField.Length;
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, keyRoomAttr);
        // Copies the nested body onto the output after its prefix, so the reader sees key, length,
        // then body.
        msField.WriteTo(stream);
      if (instance.User == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("User is required by the proto specification.");
        stream.WriteByte(26);
        // Cleared again so that User's measured length does not include RoomAttr's bytes.
        msField.SetLength(0L);
        Gateway.User.Serialize(msField, instance.User);
        uint keyUser = (uint)msField.Length;
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, keyUser);
        msField.WriteTo(stream);

      // Fields 4 to 7 go out in field-number order; the decoder accepts any order.
      stream.WriteByte(32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.NextLevel);

      stream.WriteByte(40);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.NeedDiamod);

      stream.WriteByte(48);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Percent);

      stream.WriteByte(56);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
      // Tips is left out only when it is null; an empty string still gets key 66 written.
      if(instance.Tips != null)
      {
        stream.WriteByte(66);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Tips));
      }
      // Returns the scratch buffer to the shared pool so the next Serialize call can take it.
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    /// <summary>
    /// Encodes into a fresh MemoryStream and returns its contents. The result has no length prefix,
    /// so it pairs with Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(UserLevelUpNotify instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    public static void SerializeLengthDelimited(System.IO.Stream stream, UserLevelUpNotify instance)
    {
      // Encoding to an array first gives the exact byte count for the prefix, at the cost of one
      // extra copy of the body.
      byte[] buffer = SerializeToBytes(instance);
      // The prefix is a varint, the same form DeserializeLengthDelimited reads back before
      // computing its limit.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  //Message 被踢

  public class KickoutNotify {
    /// <summary>
    /// Field 1 as a varint, written even when zero.
    /// </summary>
    public int Owid { get; set; }
    /// <summary>
    /// Field 2, an optional UTF-8 string that is left out of the output when it is null.
    /// </summary>
    public string Msg { get; set; }

    /// <summary>
    /// Reads to the end of the stream, so the stream must contain only this message.
    /// </summary>
    public static KickoutNotify Deserialize(System.IO.Stream stream){
      KickoutNotify instance = new KickoutNotify();
      Deserialize(stream, instance);
      return instance;
    }
    /// <summary>
    /// Reads a varint length first, for messages stored back to back in one stream.
    /// </summary>
    public static KickoutNotify DeserializeLengthDelimited(System.IO.Stream stream){
      KickoutNotify instance = new KickoutNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static KickoutNotify DeserializeLength(System.IO.Stream stream, int length){
      KickoutNotify instance = new KickoutNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    /// <summary>
    /// The whole array is taken as one message with no length prefix.
    /// </summary>
    public static KickoutNotify Deserialize(byte[] buffer){
      KickoutNotify instance = new KickoutNotify();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Merges into the given instance; a missing Msg keeps its previous value.
    /// </summary>
    public static KickoutNotify Deserialize(byte[] buffer, KickoutNotify instance) {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static KickoutNotify Deserialize(System.IO.Stream stream, KickoutNotify instance){
      while(true)
      {
        // A single-byte key covers both known fields, since their numbers are below 16.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 18 here means field 2 as a string, while in UserLevelUpNotify the same byte means
          // a nested message. What a key means depends on which class decodes it.
          case 18:
            instance.Msg = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            // Multi-byte keys and unexpected wire types come here and are either rejected for
            // field 0 or skipped.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static KickoutNotify DeserializeLengthDelimited(System.IO.Stream stream, KickoutNotify instance){
      // The limit is measured from Position after the prefix is read, so the stream must support
      // Position.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Stopping exactly at the limit is required; going past it throws.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // An end of stream before the limit throws, because the prefix promised more bytes.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Msg = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static KickoutNotify DeserializeLength(System.IO.Stream stream, int length, KickoutNotify instance){
      // A length of 0 returns the instance untouched; a negative length throws on the first limit
      // check.
      long limit = stream.Position + length;
      while(true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Msg = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static void Serialize(System.IO.Stream stream, KickoutNotify instance)
    {
      // Taken and returned as a pair, so the shared pool holds the same buffers after each call.
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // When Msg is null, only field 1 is written, and a reader decodes Msg as null.
      if(instance.Msg != null)
      {
        stream.WriteByte(18);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Msg));
      }
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    /// <summary>
    /// Output has no length prefix; use SerializeLengthDelimited when messages share one stream.
    /// </summary>
    public static byte[] SerializeToBytes(KickoutNotify instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    public static void SerializeLengthDelimited(System.IO.Stream stream, KickoutNotify instance)
    {
      // The body is built first so its exact length can be written ahead of it.
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  //Message 连麦-申请
  public class LinkApply {
    /// <summary>
    /// Fields 1 to 3, all varints and all written on every Serialize call.
    /// </summary>
    public int Owid { get; set; }
    public int Uid { get; set; }
    public int ApplyCount { get; set; }

    /// <summary>
    /// Reads until the stream ends, so nothing may follow the message in the stream.
    /// </summary>
    public static LinkApply Deserialize(System.IO.Stream stream){
      LinkApply instance = new LinkApply();
      Deserialize(stream, instance);
      return instance;
    }
    public static LinkApply DeserializeLengthDelimited(System.IO.Stream stream){
      LinkApply instance = new LinkApply();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static LinkApply DeserializeLength(System.IO.Stream stream, int length){
      LinkApply instance = new LinkApply();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    /// <summary>
    /// The whole buffer is one message; the caller must not pass prefixed data here.
    /// </summary>
    public static LinkApply Deserialize(byte[] buffer){
      LinkApply instance = new LinkApply();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static LinkApply Deserialize(byte[] buffer, LinkApply instance) {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Keys 8, 16 and 24 are fields 1, 2 and 3 with wire type 0. Any other key is checked for field
    /// 0 and otherwise skipped.
    /// </summary>
    public static LinkApply Deserialize(System.IO.Stream stream, LinkApply instance){
      while(true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 16 is (2 << 3) | 0. A repeated copy overwrites the earlier value.
          case 16:
            instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.ApplyCount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static LinkApply DeserializeLengthDelimited(System.IO.Stream stream, LinkApply instance){
      // The prefix is read as a varint, and Position afterwards is the start of the body.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Exactly at the limit ends the message; past it throws.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.ApplyCount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    public static LinkApply DeserializeLength(System.IO.Stream stream, int length, LinkApply instance){
      // The caller's length bounds the read; no prefix is taken from the stream.
      long limit = stream.Position + length;
      while(true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.ApplyCount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field) {
              case 0:
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }

      
      return instance;
    }
  
    /// <summary>
    /// All three fields are always written, so the smallest output is 6 bytes: three keys, each
    /// followed by a one-byte varint, for values 0 to 127.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, LinkApply instance)
    {
      // Taken from the shared pool and given back at the end, keeping the pool balanced.
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);

      stream.WriteByte(16);
      // A negative Uid is sign-extended to 10 varint bytes and recovered by the int cast on read.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);

      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ApplyCount);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    /// <summary>
    /// Returns the unprefixed encoding from a fresh MemoryStream.
    /// </summary>
    public static byte[] SerializeToBytes(LinkApply instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Writes a varint byte count followed by the body, the layout DeserializeLengthDelimited
    /// expects.
    /// </summary>
    public static void SerializeLengthDelimited(System.IO.Stream stream, LinkApply instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

    // Message 连麦-取消

    public class LinkCancel
    {
        /// <summary>
        /// Same field numbers and key bytes as LinkApply, so bytes written by one decode as the
        /// other. Only the class the reader picks tells them apart.
        /// </summary>
        public int Owid { get; set; }
        public int Uid { get; set; }
        public int ApplyCount { get; set; }

        /// <summary>
        /// Reads to end of stream; the stream must hold only this message.
        /// </summary>
        public static LinkCancel Deserialize(System.IO.Stream stream)
        {
            LinkCancel instance = new LinkCancel();
            Deserialize(stream, instance);
            return instance;
        }
        public static LinkCancel DeserializeLengthDelimited(System.IO.Stream stream)
        {
            LinkCancel instance = new LinkCancel();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        public static LinkCancel DeserializeLength(System.IO.Stream stream, int length)
        {
            LinkCancel instance = new LinkCancel();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        /// <summary>
        /// Treats the whole array as one unprefixed message.
        /// </summary>
        public static LinkCancel Deserialize(byte[] buffer)
        {
            LinkCancel instance = new LinkCancel();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Merges into the given instance; fields missing from the buffer keep their previous
        /// values.
        /// </summary>
        public static LinkCancel Deserialize(byte[] buffer, LinkCancel instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static LinkCancel Deserialize(System.IO.Stream stream, LinkCancel instance)
        {
            while (true)
            {
                // End of stream is the normal exit, so an empty stream gives all-zero fields.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.ApplyCount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Keys that are not single bytes are decoded in full from the byte already
                        // read.
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                // Unknown fields are skipped and their contents thrown away.
                                continue;
                        }
                }
            }


            return instance;
        }

        public static LinkCancel DeserializeLengthDelimited(System.IO.Stream stream, LinkCancel instance)
        {
            // Limit equals Position after the varint prefix plus the prefix value.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Exactly at the limit ends the message; past it throws.
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // An early end of stream is an error, because the prefix promised more bytes.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.ApplyCount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }


            return instance;
        }

        public static LinkCancel DeserializeLength(System.IO.Stream stream, int length, LinkCancel instance)
        {
            // A length of 0 returns at once; a negative length throws on the first check.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // An end of stream before the caller's length is used up throws.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 8:
                        instance.Owid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Uid = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.ApplyCount = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }


            return instance;
        }

        /// <summary>
        /// Writes fields 1 to 3 in order, with no zero check on any of them.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, LinkCancel instance)
        {
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);

            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);

            stream.WriteByte(24);
            // The pooled buffer is pushed back only after the last field is written.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ApplyCount);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }
        public static byte[] SerializeToBytes(LinkCancel instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// The body is built in memory first so its byte count can be written as the varint prefix
        /// before it.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, LinkCancel instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
