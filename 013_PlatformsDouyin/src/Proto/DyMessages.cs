/*
 * Hand-written protocol-buffers message classes that read and write their own fields through the
 * shared ProtocolParser helpers. RoomUserSeqMessage holds a Common block, a repeated list of
 * nested Contributor entries and a Total count. Each Contributor carries three integers and a User
 * message, and FlexImageStruct holds a repeated integer list, a Uri string and a repeated string
 * list. Every type has three read paths that share one key-byte switch: read to end of stream,
 * read up to a varint length prefix, or read a length the caller gives, and nested messages always
 * go through the length-prefixed path. Writing puts each nested message into a MemoryStream popped
 * from ProtocolParser.Stack so its byte length can be written before its contents, and pushes that
 * buffer back at the end of the method.
 */
#pragma warning disable CS1591, CS0612, CS8981
#region Designer generated code

using System.Collections.Generic;
using System.IO;
using pb = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers;
namespace Platforms.Douyin.Proto {
  /// <summary>
  /// Field 1 is a Common message, field 2 is repeated Contributor entries and field 3 is a varint
  /// Total; each key byte in the switches below is the field number shifted left three bits plus
  /// the wire type, so 10 = 1&lt;&lt;3|2, 18 = 2&lt;&lt;3|2 and 24 = 3&lt;&lt;3|0.
  /// </summary>
  public class RoomUserSeqMessage {
    private Common _Common;
    private List<RoomUserSeqMessage.Contributor> _Ranks;
    private long _Total;

    public Common Common {
      get { return _Common; }
      set { _Common = value; }
    }
      public List<Contributor> Ranks
        {
            get { return _Ranks; }
            set { _Ranks = value; }
        }
    public long Total {
      get { return _Total; }
      set { _Total = value; }
    }

    /// <summary>
    /// All members start null or zero; Ranks stays null until a Deserialize call or the caller sets
    /// it, and Serialize accepts a null Ranks but not a null Common.
    /// </summary>
    public RoomUserSeqMessage() {
    }

    /// <summary>
    /// Reads until ReadByte reports end of stream, so the stream must hold this one message and
    /// nothing after it.
    /// </summary>
    public static RoomUserSeqMessage Deserialize(Stream stream) {
      RoomUserSeqMessage result = new RoomUserSeqMessage();
      Deserialize(stream, result);
      return result;
    }

    /// <summary>
    /// Expects a varint byte count ahead of the message, the form in which this type is embedded in
    /// other messages.
    /// </summary>
    public static RoomUserSeqMessage DeserializeLengthDelimited(Stream stream) {
      RoomUserSeqMessage result = new RoomUserSeqMessage();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    /// <summary>
    /// The byte count comes from the caller instead of a prefix in the stream.
    /// </summary>
    public static RoomUserSeqMessage DeserializeLength(Stream stream, int length) {
      RoomUserSeqMessage result = new RoomUserSeqMessage();
      DeserializeLength(stream, length, result);
      return result;
    }

    public static RoomUserSeqMessage Deserialize(byte[] buffer) {
      RoomUserSeqMessage result = new RoomUserSeqMessage();
      using (MemoryStream ms = new MemoryStream(buffer)) {
        Deserialize(ms, result);
      }
      return result;
    }

    /// <summary>
    /// Merges into an existing instance: Total is overwritten, Common is filled in place, and new
    /// Ranks entries are appended after the existing ones.
    /// </summary>
    public static RoomUserSeqMessage Deserialize(byte[] buffer, RoomUserSeqMessage instance) {
      using (MemoryStream ms = new MemoryStream(buffer)) {
        Deserialize(ms, instance);
      }
      return instance;
    }

    public static RoomUserSeqMessage Deserialize(Stream stream, RoomUserSeqMessage instance) {
      // Creating the list here lets case 18 call Add without a null check, and a message with no
      // field-2 records still comes back with an empty list.
      if (instance.Ranks == null)
        instance.Ranks = new List<Contributor>();
      while (true) {
        // A -1 here is the normal end of an unbounded message, since there is no length to compare
        // against.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // A single key byte covers fields 1 to 15; any key that needs more bytes, or any
        // unexpected field or wire type, falls to the default branch.
        switch (keyByte) {
          case 10:
            // When merging into an instance that already has Common, the nested fields are read
            // into that object and not into a new one.
            if (instance.Common == null)
              instance.Common = global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
            else
              global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            break;
          case 18:
            // Each field-2 record adds one entry, so duplicates are kept in wire order.
            instance.Ranks.Add(Contributor.DeserializeLengthDelimited(stream));
            break;
          case 24:
            // The varint is read unsigned and cast, so a ten-byte encoding of a negative int64
            // comes back negative; for example 0xFFFFFFFFFFFFFFFF becomes -1.
            instance.Total = (long)pb::ProtocolParser.ReadUInt64(stream);
            break;
          default:
            // ReadKey receives the first key byte, which has already been consumed, and reads the
            // rest of the varint key; field number 0 does not occur in valid protobuf data, so it
            // signals a misaligned read.
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            // Unknown fields are skipped by wire type, so extra fields from the sender do not stop
            // the parse.
            pb::ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static RoomUserSeqMessage DeserializeLengthDelimited(Stream stream, RoomUserSeqMessage instance) {
      if (instance.Ranks == null)
        instance.Ranks = new List<Contributor>();
      // The prefix is turned into an absolute end position; for example, at position 5 a one-byte
      // prefix of 7 leaves the stream at 6, so limit is 13.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      // Relies on Stream.Position, which a non-seekable stream does not support.
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte) {
          case 10:
            if (instance.Common == null)
              instance.Common = global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
            else
              global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            break;
          case 18:
            instance.Ranks.Add(Contributor.DeserializeLengthDelimited(stream));
            break;
          case 24:
            instance.Total = (long)pb::ProtocolParser.ReadUInt64(stream);
            break;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      // If the last field's data ran past the limit, Position ends above it, and this mismatch is
      // reported instead of letting the overrun go unnoticed.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static RoomUserSeqMessage DeserializeLength(Stream stream, int length, RoomUserSeqMessage instance) {
      if (instance.Ranks == null)
        instance.Ranks = new List<Contributor>();
      // Same loop as the length-prefixed reader, but no prefix is read from the stream.
      long limit = stream.Position + length;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte) {
          case 10:
            if (instance.Common == null)
              instance.Common = global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
            else
              global::Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            break;
          case 18:
            instance.Ranks.Add(Contributor.DeserializeLengthDelimited(stream));
            break;
          case 24:
            instance.Total = (long)pb::ProtocolParser.ReadUInt64(stream);
            break;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static void Serialize(Stream stream, RoomUserSeqMessage instance) {
      // The popped buffer is used only to measure nested messages before they are written.
      MemoryStream buffer = pb::ProtocolParser.Stack.Pop();
      if (instance.Common == null)
        throw new pb::ProtocolBufferException("Common is required by the proto specification.");
      // Writes key 10, then the length of Common, then its bytes, which is the layout
      // DeserializeLengthDelimited reads back.
      stream.WriteByte((byte)10);
      // Clears whatever a previous user of the pooled buffer left in it, so only this field's
      // bytes are measured and copied.
      buffer.SetLength(0L);
      // Common is serialized into the buffer first, because its length must be known before it is
      // written to the stream.
      global::Platforms.Douyin.Proto.Common.Serialize(buffer, instance.Common);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      buffer.WriteTo(stream);
      // A null Ranks writes nothing; otherwise each entry becomes its own key-18 record, and the
      // same buffer is cleared and refilled for every entry.
      if (instance.Ranks != null) {
        foreach (Contributor rank in instance.Ranks) {
          stream.WriteByte((byte)18);
          buffer.SetLength(0L);
          Contributor.Serialize(buffer, rank);
          pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
          buffer.WriteTo(stream);
        }
      }
      // Total is written even when zero, and a negative value cast to ulong takes the full ten
      // varint bytes.
      stream.WriteByte((byte)24);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Total);
      // Returns the buffer to the shared stack for the next serializer.
      pb::ProtocolParser.Stack.Push(buffer);
    }

    /// <summary>
    /// Builds the whole message in a fresh MemoryStream and returns a copy of its bytes.
    /// </summary>
    public static byte[] SerializeToBytes(RoomUserSeqMessage instance) {
      using (MemoryStream ms = new MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes to an array first so the byte count is known; the varint count followed by the
    /// bytes is what DeserializeLengthDelimited expects.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, RoomUserSeqMessage instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }

    /// <summary>
    /// Key 8 is Score (field 1, varint), 18 is User (field 2, message), 24 is Rank (field 3,
    /// varint) and 32 is Delta (field 4, varint).
    /// </summary>
    public class Contributor {
      private long _Delta;
      private long _Rank;
      private long _Score;
      private User _User;

      public long Delta
      {
        get { return _Delta; }
        set { _Delta = value; }
      }
      public long Rank
      {
            get { return _Rank; }
            set { _Rank = value; }
        }
        public long Score
        {
            get { return _Score; }
            set { _Score = value; }
        }
        public User User
        {
            get { return _User; }
            set { _User = value; }
        }

      /// <summary>
      /// User starts null, and Serialize throws until it is set.
      /// </summary>
      public Contributor() {
      }

      public static Contributor Deserialize(Stream stream) {
        Contributor result = new Contributor();
        Deserialize(stream, result);
        return result;
      }

      public static Contributor DeserializeLengthDelimited(Stream stream) {
        Contributor result = new Contributor();
        DeserializeLengthDelimited(stream, result);
        return result;
      }

      public static Contributor DeserializeLength(Stream stream, int length) {
        Contributor result = new Contributor();
        DeserializeLength(stream, length, result);
        return result;
      }

      public static Contributor Deserialize(byte[] buffer) {
        Contributor result = new Contributor();
        using (MemoryStream ms = new MemoryStream(buffer)) {
          Deserialize(ms, result);
        }
        return result;
      }

      public static Contributor Deserialize(byte[] buffer, Contributor instance) {
        using (MemoryStream ms = new MemoryStream(buffer)) {
          Deserialize(ms, instance);
        }
        return instance;
      }

      /// <summary>
      /// Contributor has no lists, so unlike the outer message it needs no setup before the loop.
      /// </summary>
      public static Contributor Deserialize(Stream stream, Contributor instance) {
        while (true) {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            break;
          switch (keyByte) {
            case 32:
              instance.Delta = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 24:
              instance.Rank = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 8:
              instance.Score = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 18:
              // A repeated User record is merged into the existing User object instead of
              // replacing it.
              if (instance.User == null)
                instance.User = global::Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
              else
                global::Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
              break;
            default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              if (key.Field == 0)
                throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              pb::ProtocolParser.SkipKey(stream, key);
              break;
          }
        }
        return instance;
      }

      public static Contributor DeserializeLengthDelimited(Stream stream, Contributor instance) {
        // The prefix plus the current position gives the absolute end of this Contributor within
        // the enclosing stream.
        long limit = pb::ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (stream.Position < limit) {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte) {
            case 32:
              instance.Delta = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 24:
              instance.Rank = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 8:
              instance.Score = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 18:
              if (instance.User == null)
                instance.User = global::Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
              else
                global::Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
              break;
            default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              if (key.Field == 0)
                throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              pb::ProtocolParser.SkipKey(stream, key);
              break;
          }
        }
        if (stream.Position != limit)
          throw new pb::ProtocolBufferException("Read past max limit");
        return instance;
      }

      /// <summary>
      /// The caller's length bounds the read; the final check fails if a field's data ran past it.
      /// </summary>
      public static Contributor DeserializeLength(Stream stream, int length, Contributor instance) {
        long limit = stream.Position + length;
        while (stream.Position < limit) {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte) {
            case 32:
              instance.Delta = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 24:
              instance.Rank = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 8:
              instance.Score = (long)pb::ProtocolParser.ReadUInt64(stream);
              break;
            case 18:
              if (instance.User == null)
                instance.User = global::Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
              else
                global::Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
              break;
            default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              if (key.Field == 0)
                throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              pb::ProtocolParser.SkipKey(stream, key);
              break;
          }
        }
        if (stream.Position != limit)
          throw new pb::ProtocolBufferException("Read past max limit");
        return instance;
      }

      /// <summary>
      /// Fields go out in the order 4, 3, 1, 2; the readers match on key bytes, so the order does
      /// not matter when reading back.
      /// </summary>
      public static void Serialize(Stream stream, Contributor instance) {
        MemoryStream buffer = pb::ProtocolParser.Stack.Pop();
        stream.WriteByte((byte)32);
        pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Delta);
        stream.WriteByte((byte)24);
        pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Rank);
        stream.WriteByte((byte)8);
        pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Score);
        if (instance.User == null)
          throw new pb::ProtocolBufferException("User is required by the proto specification.");
        stream.WriteByte((byte)18);
        buffer.SetLength(0L);
        // User is written into the cleared buffer so its length can be written ahead of it.
        global::Platforms.Douyin.Proto.User.Serialize(buffer, instance.User);
        pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        buffer.WriteTo(stream);
        pb::ProtocolParser.Stack.Push(buffer);
      }

      public static byte[] SerializeToBytes(Contributor instance) {
        using (MemoryStream ms = new MemoryStream()) {
          Serialize(ms, instance);
          return ms.ToArray();
        }
      }

      /// <summary>
      /// Same prefix-then-bytes framing that RoomUserSeqMessage uses when it writes each rank.
      /// </summary>
      public static void SerializeLengthDelimited(Stream stream, Contributor instance) {
        byte[] data = SerializeToBytes(instance);
        pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
        stream.Write(data, 0, data.Length);
      }
      }
    }

  /// <summary>
  /// Key 10 is UrlList (field 1, string), 18 is Uri (field 2, string) and 24 is FlexSetting (field
  /// 3, varint).
  /// </summary>
  public class FlexImageStruct {
    private List<long> _FlexSetting;
    private string _Uri;
    private List<string> _UrlList;

    public List<long> FlexSetting
    {
      get { return _FlexSetting; }
      set { _FlexSetting = value; }
    }
    public string Uri {
      get { return _Uri; }
      set { _Uri = value; }
    }
    public List<string> UrlList
    {
      get { return _UrlList; }
      set { _UrlList = value; }
    }

    public FlexImageStruct() {
    }

    public static FlexImageStruct Deserialize(Stream stream) {
      FlexImageStruct result = new FlexImageStruct();
      Deserialize(stream, result);
      return result;
    }

    public static FlexImageStruct DeserializeLengthDelimited(Stream stream) {
      FlexImageStruct result = new FlexImageStruct();
      DeserializeLengthDelimited(stream, result);
      return result;
    }

    public static FlexImageStruct DeserializeLength(Stream stream, int length) {
      FlexImageStruct result = new FlexImageStruct();
      DeserializeLength(stream, length, result);
      return result;
    }

    public static FlexImageStruct Deserialize(byte[] buffer) {
      FlexImageStruct result = new FlexImageStruct();
      using (MemoryStream ms = new MemoryStream(buffer)) {
        Deserialize(ms, result);
      }
      return result;
    }

    public static FlexImageStruct Deserialize(byte[] buffer, FlexImageStruct instance) {
      using (MemoryStream ms = new MemoryStream(buffer)) {
        Deserialize(ms, instance);
      }
      return instance;
    }

    public static FlexImageStruct Deserialize(Stream stream, FlexImageStruct instance) {
      // Both lists are created before reading, so after any Deserialize call they are non-null
      // even when the message holds no entries.
      if (instance.FlexSetting == null)
        instance.FlexSetting = new List<long>();
      if (instance.UrlList == null)
        instance.UrlList = new List<string>();
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte) {
          case 24:
            // Each key-24 record adds one value; a packed encoding of field 3 would arrive as key
            // 26 (3<<3|2) and take the default branch.
            instance.FlexSetting.Add((long)pb::ProtocolParser.ReadUInt64(stream));
            break;
          case 18:
            // If Uri appears more than once, the last value read is kept.
            instance.Uri = pb::ProtocolParser.ReadString(stream);
            break;
          case 10:
            // Strings are appended in wire order, and duplicates are kept.
            instance.UrlList.Add(pb::ProtocolParser.ReadString(stream));
            break;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      return instance;
    }

    public static FlexImageStruct DeserializeLengthDelimited(Stream stream, FlexImageStruct instance) {
      if (instance.FlexSetting == null)
        instance.FlexSetting = new List<long>();
      if (instance.UrlList == null)
        instance.UrlList = new List<string>();
      // Absolute end of this struct, computed the same way as in the other length-prefixed
      // readers.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte) {
          case 24:
            instance.FlexSetting.Add((long)pb::ProtocolParser.ReadUInt64(stream));
            break;
          case 18:
            instance.Uri = pb::ProtocolParser.ReadString(stream);
            break;
          case 10:
            instance.UrlList.Add(pb::ProtocolParser.ReadString(stream));
            break;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static FlexImageStruct DeserializeLength(Stream stream, int length, FlexImageStruct instance) {
      if (instance.FlexSetting == null)
        instance.FlexSetting = new List<long>();
      if (instance.UrlList == null)
        instance.UrlList = new List<string>();
      // The end position comes from the caller's length and not from a prefix in the stream.
      long limit = stream.Position + length;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte) {
          case 24:
            instance.FlexSetting.Add((long)pb::ProtocolParser.ReadUInt64(stream));
            break;
          case 18:
            instance.Uri = pb::ProtocolParser.ReadString(stream);
            break;
          case 10:
            instance.UrlList.Add(pb::ProtocolParser.ReadString(stream));
            break;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
        }
      }
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Fields go out in the order 3, 2, 1, each one under its own key byte.
    /// </summary>
    public static void Serialize(Stream stream, FlexImageStruct instance) {
      MemoryStream buffer = pb::ProtocolParser.Stack.Pop();
      if (instance.FlexSetting != null) {
        // Every element is written with its own key 24, which is the unpacked form that case 24
        // reads back.
        foreach (long setting in instance.FlexSetting) {
          stream.WriteByte((byte)24);
          pb::ProtocolParser.WriteUInt64(stream, (ulong)setting);
        }
      }
      // Uri is required, so a null Uri throws after any FlexSetting values have been written.
      if (instance.Uri == null)
        throw new pb::ProtocolBufferException("Uri is required by the proto specification.");
      stream.WriteByte((byte)18);
      // The string goes out as its UTF-8 bytes under key 18.
      pb::ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Uri));
      if (instance.UrlList != null) {
        // A null UrlList writes nothing, and each string gets its own key-10 record.
        foreach (string url in instance.UrlList) {
          stream.WriteByte((byte)10);
          pb::ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(url));
        }
      }
      pb::ProtocolParser.Stack.Push(buffer);
    }

    public static byte[] SerializeToBytes(FlexImageStruct instance) {
      using (MemoryStream ms = new MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Prefixes the serialized bytes with their varint length, matching DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, FlexImageStruct instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}

#pragma warning restore CS1591, CS0612, CS8981
#endregion
