/*
 * Encodes and decodes four Protocol Buffers messages with the SilentOrbit ProtocolParser helpers,
 * each class pairing plain properties with static readers and writers. The Deserialize overloads
 * that take no instance create an object and pass it to the overload that fills a given instance.
 * The byte-array overloads wrap the buffer in a MemoryStream first. Readers either run to the end
 * of the stream, read a varint length prefix first, or take a length from the caller. GuessWin
 * nests GuessAward: it writes each award length-prefixed and reads it back through
 * GuessAward.DeserializeLengthDelimited. The Serialize methods pop a MemoryStream from
 * ProtocolParser.Stack at the start and push it back at the end.
 */
using SCG = System.Collections.Generic;
namespace La.Ralvovel.Live.Proto.Gateway {
  /// <summary>
  /// Holds one entry: Desc is field 1 (string), Odd is field 2 (32-bit float), and Stake, Balance,
  /// ItemID and IsWin are fields 3 to 6 (varints). The readers and writers below address these
  /// fields only through their key bytes, so renumbering a field means changing both the case
  /// labels and the bytes written in Serialize.
  /// </summary>
  public class GuessItem {
    private float _Odd;
    private int _ItemID;
    private bool _IsWin;

    public string Desc {get;set;}

    /// <summary>
    /// Odd is the only field sent as wire type 5, four raw bytes, so it is read with
    /// BinaryReader.ReadSingle and written with a BinaryWriter rather than through the varint
    /// helpers.
    /// </summary>
    public float Odd {
      get { return _Odd; }
      set { _Odd = value; }
    }

    public int Stake {get;set;}

    public int Balance {get;set;}

    public int ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }

    public bool IsWin {
      get { return _IsWin; }
      set { _IsWin = value; }
    }
    /// <summary>
    /// Overloads that take no instance start from a fresh GuessItem, so any property whose field is
    /// missing from the data keeps its default: null Desc, 0, 0f or false.
    /// </summary>
    public static GuessItem Deserialize(global::System.IO.Stream stream) {
      GuessItem item = new GuessItem();
      GuessItem.Deserialize(stream, item);
      return item;
    }

    public static GuessItem DeserializeLengthDelimited(global::System.IO.Stream stream) {
      GuessItem item = new GuessItem();
      GuessItem.DeserializeLengthDelimited(stream, item);
      return item;
    }

    public static GuessItem DeserializeLength(global::System.IO.Stream stream, int length) {
      GuessItem item = new GuessItem();
      GuessItem.DeserializeLength(stream, length, item);
      return item;
    }

    /// <summary>
    /// The buffer is wrapped in a MemoryStream and read to its end, so the whole array must hold
    /// exactly one message with no length prefix.
    /// </summary>
    public static GuessItem Deserialize(byte[] buffer) {
      GuessItem item = new GuessItem();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessItem.Deserialize(ms, item);
      }
      return item;
    }

    /// <summary>
    /// Fills the given instance in place. Properties whose fields are absent from the buffer keep
    /// the values the instance already had, and a field that appears twice ends with the last value
    /// read.
    /// </summary>
    public static GuessItem Deserialize(byte[] buffer, GuessItem instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessItem.Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// Reads key/value pairs until the stream reports end of data, so it consumes everything left
    /// in the stream. It suits a stream that holds one message and nothing after it.
    /// </summary>
    public static GuessItem Deserialize(global::System.IO.Stream stream, GuessItem instance) {
      // Used only for the float field. The reader is never disposed, which leaves the caller's
      // stream open.
      global::System.IO.BinaryReader br = new global::System.IO.BinaryReader(stream);
      while (true) {
        
        // End of stream is the normal way out of this loop, since this overload has no length to
        // stop at.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        // Matches the whole first key byte, which is (field number << 3) | wire type. Only fields
        // 1 to 15 fit in one byte. A known field number sent with a different wire type also lands
        // in default: for example, byte 16 (field 2 as a varint) is skipped and Odd is left
        // unchanged.
        switch (keyByte) {
          default:
            // ReadKey decodes the full key and reads more bytes from the stream when the key is
            // longer than one byte.
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 is not valid in the format, so a key byte such as 0 or 2 means the
            // stream is misaligned or corrupt.
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            // Unknown fields are consumed according to their wire type and dropped, so a message
            // that carries extra fields still parses.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          // 10 = (1 << 3) | 2: field 1, length-delimited. ReadString reads a varint byte count and
          // then that many bytes.
          case 10:
            instance.Desc = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          // 21 = (2 << 3) | 5: field 2 as fixed 32 bits. ReadSingle takes exactly four bytes in
          // little-endian order, which matches how the format stores a float.
          case 21:
            instance.Odd = br.ReadSingle();
            break;
          // 24 = (3 << 3) | 0: field 3 as a varint. In the default unchecked context the 64-bit
          // value is cut to its low 32 bits, so 4294967297 arrives as 1. A negative int written by
          // Serialize is sign-extended to 64 bits and comes back unchanged.
          case 24:
            instance.Stake = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          // 32 is field 4 and 40 below is field 5; both are varints read the same way as Stake.
          case 32:
            instance.Balance = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.ItemID = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          // 48 = (6 << 3) | 0: field 6, a varint decoded to a bool.
          case 48:
            instance.IsWin = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Reads a varint length prefix and then only that many bytes, so several messages can follow
    /// one another in one stream. The stream must support Position. Example: a prefix byte 0x05
    /// read at position 0 leaves Position at 1, which gives a limit of 6, and the loop stops
    /// exactly at 6.
    /// </summary>
    public static GuessItem DeserializeLengthDelimited(global::System.IO.Stream stream, GuessItem instance) {
      global::System.IO.BinaryReader br = new global::System.IO.BinaryReader(stream);
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      // The limit is taken after the prefix has been read, so the prefix bytes do not count toward
      // the message length.
      limit += stream.Position;
      while (true) {
        // Landing exactly on the limit ends the message. Passing it means a field's value ran over
        // the declared length, and that raises an exception.
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // Unlike the unbounded reader, running out of data before the limit is an error, because
        // the prefix promised more bytes.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 10:
            instance.Desc = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 21:
            instance.Odd = br.ReadSingle();
            break;
          case 24:
            instance.Stake = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Balance = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.ItemID = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.IsWin = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Uses the same bounded loop, but the caller supplies the length and no prefix is read. A
    /// length of 0 returns the instance untouched. A negative length puts the limit behind
    /// Position, so the first check throws.
    /// </summary>
    public static GuessItem DeserializeLength(global::System.IO.Stream stream, int length, GuessItem instance) {
      global::System.IO.BinaryReader br = new global::System.IO.BinaryReader(stream);
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 10:
            instance.Desc = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 21:
            instance.Odd = br.ReadSingle();
            break;
          case 24:
            instance.Stake = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 32:
            instance.Balance = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.ItemID = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 48:
            instance.IsWin = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Whenever Desc is set, writes all six fields in order, each with its one-byte key, including
    /// zero stakes and false flags; no field is left out for holding a default value. The float
    /// goes through a BinaryWriter over the same stream, and the rest go through ProtocolParser.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, GuessItem instance) {
      global::System.IO.BinaryWriter bw = new global::System.IO.BinaryWriter(stream);
      global::System.IO.MemoryStream ms = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Desc is checked before any byte is written, so a null Desc throws and leaves the target
      // stream untouched.
      if (instance.Desc == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Desc is required by the proto specification.");
      
      stream.WriteByte(10);
      // Encoded as UTF-8 and written with a varint byte count first. The count is in bytes, not
      // characters, so three characters of two UTF-8 bytes each get a prefix of 6.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Desc));
      stream.WriteByte(21);
      // Writes the four bytes of the float, matching the ReadSingle call on the reading side.
      bw.Write(instance.Odd);
      stream.WriteByte(24);
      // A negative int cast to ulong is sign-extended, so -1 becomes 0xFFFFFFFFFFFFFFFF and takes
      // ten varint bytes; casting back to int on read restores -1.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Stake);
      stream.WriteByte(32);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Balance);
      stream.WriteByte(40);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ItemID);
      stream.WriteByte(48);
      // Field 6 is written even when it is false, so a message produced here carries all six keys.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsWin);
      
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
    }

    /// <summary>
    /// Serializes into a fresh MemoryStream and returns its contents as a new array, with no length
    /// prefix.
    /// </summary>
    public static byte[] SerializeToBytes(GuessItem instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream()) {
        GuessItem.Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Writes a varint byte count and then the body, the form DeserializeLengthDelimited expects.
    /// Example: a 12-byte body gets the single prefix byte 12, while a 200-byte body needs two
    /// prefix bytes, 0xC8 0x01.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, GuessItem instance) {
      byte[] buffer = GuessItem.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  /// <summary>
  /// Carries Uid (field 1) and Owid (field 2) as varints, plus Awards (field 3), a repeated field
  /// in which each occurrence is one length-prefixed GuessAward.
  /// </summary>
  public class GuessWin {
    public int Uid {get;set;}

    public int Owid {get;set;}

    public SCG::List<GuessAward> Awards {get;set;}
    public static GuessWin Deserialize(global::System.IO.Stream stream) {
      GuessWin item = new GuessWin();
      GuessWin.Deserialize(stream, item);
      return item;
    }

    public static GuessWin DeserializeLengthDelimited(global::System.IO.Stream stream) {
      GuessWin item = new GuessWin();
      GuessWin.DeserializeLengthDelimited(stream, item);
      return item;
    }

    public static GuessWin DeserializeLength(global::System.IO.Stream stream, int length) {
      GuessWin item = new GuessWin();
      GuessWin.DeserializeLength(stream, length, item);
      return item;
    }

    public static GuessWin Deserialize(byte[] buffer) {
      GuessWin item = new GuessWin();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessWin.Deserialize(ms, item);
      }
      return item;
    }

    public static GuessWin Deserialize(byte[] buffer, GuessWin instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessWin.Deserialize(ms, instance);
      }
      return instance;
    }

    public static GuessWin Deserialize(global::System.IO.Stream stream, GuessWin instance) {
      // The list is created on demand so that Add below works, and after a read it is not null
      // even when the data held no awards. An existing list is added to rather than cleared:
      // reusing an instance that holds 2 awards with data carrying 3 leaves 5.
      if (instance.Awards == null)
        instance.Awards = new SCG::List<GuessAward>();
      while (true) {
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          // 8 = (1 << 3) | 0 and 16 = (2 << 3) | 0: Uid and Owid as varints, cut to int like the
          // other integer fields.
          case 8:
            instance.Uid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.Owid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          // 26 = (3 << 3) | 2. Only the key byte has been consumed, so
          // GuessAward.DeserializeLengthDelimited reads the award's own length prefix next. That
          // call uses stream.Position, so even this unbounded reader needs a stream with Position
          // when awards are present.
          case 26:
            instance.Awards.Add(GuessAward.DeserializeLengthDelimited(stream));
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Bounded reader for a GuessWin that is itself length-prefixed. Each nested award has its own
    /// inner limit, which must end at or before this outer one, or the outer check throws.
    /// </summary>
    public static GuessWin DeserializeLengthDelimited(global::System.IO.Stream stream, GuessWin instance) {
      if (instance.Awards == null)
        instance.Awards = new SCG::List<GuessAward>();
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.Uid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.Owid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 26:
            instance.Awards.Add(GuessAward.DeserializeLengthDelimited(stream));
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// The caller's length covers the whole GuessWin, including every nested award and its prefix.
    /// </summary>
    public static GuessWin DeserializeLength(global::System.IO.Stream stream, int length, GuessWin instance) {
      if (instance.Awards == null)
        instance.Awards = new SCG::List<GuessAward>();
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.Uid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 16:
            instance.Owid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 26:
            instance.Awards.Add(GuessAward.DeserializeLengthDelimited(stream));
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Writes Uid and Owid, then one key-26 entry per award. Each award is first serialized into
    /// the pooled MemoryStream so that its length is known before its prefix is written.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, GuessWin instance) {
      global::System.IO.MemoryStream ms = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // A null list writes no field 3, and reading such data yields an empty list, so null does
      // not survive a round trip.
      if (instance.Awards != null) {
        foreach (GuessAward i in instance.Awards) {
          stream.WriteByte(26);
          // Clears the scratch buffer before each award. Without this, the second award's bytes
          // would follow the first one's, and its prefix would count both.
          ms.SetLength(0);
          GuessAward.Serialize(ms, i);
          // Example: an award that serializes to 20 bytes is written as 26, then 20, then the 20
          // bytes.
          uint size = (uint)ms.Length;
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, size);
          // WriteTo copies the whole buffer into the target stream, whatever the buffer's current
          // position.
          ms.WriteTo(stream);
        }
      }
      
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
    }

    public static byte[] SerializeToBytes(GuessWin instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream()) {
        GuessWin.Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// The outer length prefix covers Uid, Owid and every award together.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, GuessWin instance) {
      byte[] buffer = GuessWin.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  /// <summary>
  /// Carries GuessID (field 1), Title (field 2), Desc (field 3), Award (field 4) and Status (field
  /// 5). GuessWin embeds it, and Serialize succeeds only when Title and Desc are both non-null.
  /// </summary>
  public class GuessAward {
    public int GuessID {get;set;}

    public string Title {get;set;}

    public string Desc {get;set;}

    public int Award {get;set;}

    public int Status {get;set;}
    public static GuessAward Deserialize(global::System.IO.Stream stream) {
      GuessAward item = new GuessAward();
      GuessAward.Deserialize(stream, item);
      return item;
    }

    public static GuessAward DeserializeLengthDelimited(global::System.IO.Stream stream) {
      GuessAward item = new GuessAward();
      GuessAward.DeserializeLengthDelimited(stream, item);
      return item;
    }

    public static GuessAward DeserializeLength(global::System.IO.Stream stream, int length) {
      GuessAward item = new GuessAward();
      GuessAward.DeserializeLength(stream, length, item);
      return item;
    }

    public static GuessAward Deserialize(byte[] buffer) {
      GuessAward item = new GuessAward();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessAward.Deserialize(ms, item);
      }
      return item;
    }

    public static GuessAward Deserialize(byte[] buffer, GuessAward instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessAward.Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// Title and Desc are not checked here. A message missing them leaves those properties null,
    /// and Serialize would then reject the object.
    /// </summary>
    public static GuessAward Deserialize(global::System.IO.Stream stream, GuessAward instance) {
      while (true) {
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.GuessID = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          // 18 = (2 << 3) | 2: Title as a length-prefixed string.
          case 18:
            instance.Title = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          // Here 26 is Desc, a string. The same byte in GuessWin introduces a nested award, so a
          // key byte only has meaning within its own message type.
          case 26:
            instance.Desc = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          // 32 and 40 below are Award and Status, fields 4 and 5, both varints.
          case 32:
            instance.Award = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.Status = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// This is the reader GuessWin calls for each award. Its limit is the award's own end, so it
    /// stops at the award boundary and leaves the rest of the GuessWin to the caller.
    /// </summary>
    public static GuessAward DeserializeLengthDelimited(global::System.IO.Stream stream, GuessAward instance) {
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.GuessID = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            instance.Title = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 26:
            instance.Desc = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 32:
            instance.Award = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.Status = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Takes the length from the caller and reads no prefix; fields are handled exactly as in the
    /// two readers above.
    /// </summary>
    public static GuessAward DeserializeLength(global::System.IO.Stream stream, int length, GuessAward instance) {
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.GuessID = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            instance.Title = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 26:
            instance.Desc = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 32:
            instance.Award = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 40:
            instance.Status = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Writes all five fields in order. GuessID is written before Title is checked, so a null Title
    /// throws after GuessID's key and value are already on the stream.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, GuessAward instance) {
      global::System.IO.MemoryStream ms = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.GuessID);
      if (instance.Title == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Title is required by the proto specification.");
      
      stream.WriteByte(18);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Title));
      // Checked only after Title has been written, so a null Desc leaves fields 1 and 2 on the
      // stream.
      if (instance.Desc == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Desc is required by the proto specification.");
      
      stream.WriteByte(26);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Desc));
      stream.WriteByte(32);
      // Award and Status are sign-extended like the other ints, so a negative value takes ten
      // bytes.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Award);
      stream.WriteByte(40);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
      
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
    }

    public static byte[] SerializeToBytes(GuessAward instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream()) {
        GuessAward.Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Writes a standalone length-prefixed award. GuessWin.Serialize builds its own prefix from the
    /// pooled buffer and does not call this.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, GuessAward instance) {
      byte[] buffer = GuessAward.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  /// <summary>
  /// Carries Uid (field 1, varint), Content (field 2) and Url (field 3); Serialize requires both
  /// strings to be non-null.
  /// </summary>
  public class GuessGuide {
    public int Uid {get;set;}

    public string Content {get;set;}

    public string Url {get;set;}
    public static GuessGuide Deserialize(global::System.IO.Stream stream) {
      GuessGuide item = new GuessGuide();
      GuessGuide.Deserialize(stream, item);
      return item;
    }

    public static GuessGuide DeserializeLengthDelimited(global::System.IO.Stream stream) {
      GuessGuide item = new GuessGuide();
      GuessGuide.DeserializeLengthDelimited(stream, item);
      return item;
    }

    public static GuessGuide DeserializeLength(global::System.IO.Stream stream, int length) {
      GuessGuide item = new GuessGuide();
      GuessGuide.DeserializeLength(stream, length, item);
      return item;
    }

    public static GuessGuide Deserialize(byte[] buffer) {
      GuessGuide item = new GuessGuide();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessGuide.Deserialize(ms, item);
      }
      return item;
    }

    public static GuessGuide Deserialize(byte[] buffer, GuessGuide instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer)) {
        GuessGuide.Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// Reads to the end of the stream. Content and Url stay null when they are absent, so a parsed
    /// guide may not serialize back unless they are set.
    /// </summary>
    public static GuessGuide Deserialize(global::System.IO.Stream stream, GuessGuide instance) {
      while (true) {
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.Uid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          // 18 is field 2 and 26 below is field 3, both length-prefixed strings.
          case 18:
            instance.Content = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 26:
            instance.Url = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Bounded by a varint prefix; the stream must report Position for the limit check.
    /// </summary>
    public static GuessGuide DeserializeLengthDelimited(global::System.IO.Stream stream, GuessGuide instance) {
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.Uid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            instance.Content = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 26:
            instance.Url = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// For a length already known from elsewhere; no prefix is read.
    /// </summary>
    public static GuessGuide DeserializeLength(global::System.IO.Stream stream, int length, GuessGuide instance) {
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte) {
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            break;
          case 8:
            instance.Uid = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            break;
          case 18:
            instance.Content = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
          case 26:
            instance.Url = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            break;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Writes Uid, then Content and Url with their UTF-8 byte counts. Uid goes out before Content
    /// is checked, so a null Content throws after Uid's key and at least one value byte have been
    /// written.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, GuessGuide instance) {
      global::System.IO.MemoryStream ms = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
      if (instance.Content == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Content is required by the proto specification.");
      
      stream.WriteByte(18);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Content));
      // Url is checked after Content has been written, so a null Url leaves fields 1 and 2 on the
      // stream.
      if (instance.Url == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Url is required by the proto specification.");
      
      stream.WriteByte(26);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Url));
      
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
    }

    /// <summary>
    /// Returns the raw body without a prefix, the form that Deserialize(byte[]) reads back.
    /// </summary>
    public static byte[] SerializeToBytes(GuessGuide instance) {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream()) {
        GuessGuide.Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Writes the prefix and then the body; DeserializeLengthDelimited reverses this.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, GuessGuide instance) {
      byte[] buffer = GuessGuide.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }

}
