/*
 * Reads and writes three feed message types (a user comment, a combined repeated comment, and a
 * system notice) in the protocol buffer wire format. Each class has three ways to read: until the
 * end of the stream, bounded by a varint length prefix, or bounded by a length the caller gives.
 * Convenience overloads wrap a byte array in a MemoryStream or create a new instance, then pass it
 * to the matching reader. Writers emit the fields in field-number order. For a nested
 * SimpleUserInfo, the writer borrows a scratch MemoryStream from ProtocolParser.Stack so it can
 * write the nested length before the nested bytes. Every Serialize call returns the borrowed
 * stream to that shared pool before it exits.
 */
using BF = System.Reflection.BindingFlags;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

#region Messages
namespace Platforms.Kuaishou.KuaishouMessage {
  /// <summary>
  /// Comment message mapped to protobuf fields: Id 1, User 2 (nested message), Content 3,
  /// DeviceHash 4, SortRank 5, Color 6, ShowType 7; strings and User use wire type 2, SortRank and
  /// ShowType use varints.
  /// </summary>
  public class WebCommentFeed {
        
    public string Id { get; set; }
    public SimpleUserInfo User { get; set; }
    public string Content { get; set; }
    public string DeviceHash { get; set; }
    /// <summary>
    /// Varint field 5; the writer always emits it, so a zero rank is written rather than omitted.
    /// </summary>
    public ulong SortRank { get; set; }
    public string Color { get; set; }

    /// <summary>
    /// Varint field 7; every reader first resets it to FEED_SHOW_UNKNOWN, so a message without
    /// field 7 never keeps a value left from an earlier read into the same instance.
    /// </summary>
    public  WebCommentFeedShowType ShowType { get; set; }
    

    /// <summary>
    /// Reads until ReadByte reports end of stream, so the stream must hold this one message and
    /// nothing after it.
    /// </summary>
    public static WebCommentFeed Deserialize(Stream stream) {
      WebCommentFeed instance = new WebCommentFeed();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte length before the message body, as written by
    /// SerializeLengthDelimited.
    /// </summary>
    public static WebCommentFeed DeserializeLengthDelimited(Stream stream) {
      WebCommentFeed instance = new WebCommentFeed();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// The caller supplies the body length instead of a prefix; the stream must support Position.
    /// </summary>
    public static WebCommentFeed DeserializeLength(Stream stream, int length) {
      WebCommentFeed instance = new WebCommentFeed();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The MemoryStream only wraps the array, so disposing it leaves the buffer untouched.
    /// </summary>
    public static WebCommentFeed Deserialize(byte[] buffer) {
      WebCommentFeed instance = new WebCommentFeed();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the given instance, so fields absent from the buffer keep their current values (except
    /// ShowType, which is reset).
    /// </summary>
    public static WebCommentFeed Deserialize(byte[] buffer, WebCommentFeed instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static WebCommentFeed Deserialize(Stream stream, WebCommentFeed instance) {
      instance.ShowType = WebCommentFeedShowType.FEED_SHOW_UNKNOWN;
      while (true)
      {
        // A value of -1 here is the normal end of the message; the bounded readers instead treat
        // it as a truncated stream.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        // A key byte is (field number << 3) | wire type, so 10 = field 1 type 2, 18 = field 2 type
        // 2, 40 = field 5 type 0 (varint) and 56 = field 7 type 0; only single-byte keys for known
        // fields match a case.
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            // An existing User is read into in place, so fields missing from the nested message
            // keep their earlier values instead of being cleared.
            if (instance.User == null) instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
            else SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 26:
            instance.Content = ProtocolParser.ReadString(stream);
            continue;
          case 34:
            instance.DeviceHash = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.SortRank = ProtocolParser.ReadUInt64(stream);
            continue;
          case 50:
            instance.Color = ProtocolParser.ReadString(stream);
            continue;
          case 56:
            // The cast keeps any number, including one with no named enum member, so unknown show
            // types survive a read and a write unchanged.
            instance.ShowType = (Platforms.Kuaishou.KuaishouMessage.WebCommentFeedShowType) ProtocolParser.ReadUInt64(stream);
            continue;
        }
        // Keys that matched no case, such as unknown fields, known fields with an unexpected wire
        // type, or multi-byte keys, are decoded in full starting from the byte already read.
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        // Field number 0 is never valid in protobuf, so it signals corrupt data or a stream that
        // is misaligned.
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        // Skips the payload according to the key's wire type, so the next ReadByte lands on a key.
        ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static WebCommentFeed DeserializeLengthDelimited(Stream stream, WebCommentFeed instance) {
      instance.ShowType = WebCommentFeedShowType.FEED_SHOW_UNKNOWN;
      // Limit is an absolute position: with a one-byte prefix of 5 read at position 0, Position
      // becomes 1 and the limit becomes 6.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        // Running out of bytes before the limit means the prefix promised more data than the
        // stream holds.
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            if (instance.User == null) instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
            else SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 26:
            instance.Content = ProtocolParser.ReadString(stream);
            continue;
          case 34:
            instance.DeviceHash = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.SortRank = ProtocolParser.ReadUInt64(stream);
            continue;
          case 50:
            instance.Color = ProtocolParser.ReadString(stream);
            continue;
          case 56:
            instance.ShowType = (Platforms.Kuaishou.KuaishouMessage.WebCommentFeedShowType) ProtocolParser.ReadUInt64(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      // A field whose payload runs across the limit leaves Position beyond it; this catches that
      // overrun instead of returning a message that has silently taken bytes from the next one.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static WebCommentFeed DeserializeLength(Stream stream, int length, WebCommentFeed instance) {
      instance.ShowType = WebCommentFeedShowType.FEED_SHOW_UNKNOWN;
      // Counts from the current position, e.g. Position 10 with length 4 stops reading at 14.
      long limit = stream.Position + length;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            if (instance.User == null) instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
            else SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 26:
            instance.Content = ProtocolParser.ReadString(stream);
            continue;
          case 34:
            instance.DeviceHash = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.SortRank = ProtocolParser.ReadUInt64(stream);
            continue;
          case 50:
            instance.Color = ProtocolParser.ReadString(stream);
            continue;
          case 56:
            instance.ShowType = (Platforms.Kuaishou.KuaishouMessage.WebCommentFeedShowType) ProtocolParser.ReadUInt64(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      // Rejects a last field that ended beyond the given length, as in the prefixed reader.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }



    /// <summary>
    /// Writes only the message body, with no length prefix; null strings and a null User are
    /// omitted, while an empty string is still written as its key followed by a zero length.
    /// </summary>
    public static void Serialize(Stream stream, WebCommentFeed instance) {
      // Shared pool of scratch streams; the Pop here is paired with the Push at the end of this
      // method.
      MemoryStream memStream = ProtocolParser.Stack.Pop();
      if (instance.Id != null) {
        // 0xa is the key for field 1 with wire type 2; each string is UTF-8 encoded and written
        // with its byte length.
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Id));
      }
      if (instance.User != null) {
        stream.WriteByte(0x12);
        // The pooled stream may still hold bytes from a previous use, so it is emptied before User
        // is written into it.
        memStream.SetLength(0);
        SimpleUserInfo.Serialize(memStream, instance.User);
        uint sLength1 = (uint)memStream.Length;
        // The nested length must come before the nested bytes, which is why User is written to
        // memStream first and copied only after the length is known.
        ProtocolParser.WriteUInt32(stream, sLength1);
        memStream.WriteTo(stream);
      }
      if (instance.Content != null) {
        stream.WriteByte(0x1a);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Content));
      }
      if (instance.DeviceHash != null) {
        stream.WriteByte(0x22);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.DeviceHash));
      }
      // Varint scalars are written even when zero, e.g. SortRank 0 becomes the two bytes 0x28
      // 0x00.
      stream.WriteByte(0x28);
      ProtocolParser.WriteUInt64(stream, instance.SortRank);
      if (instance.Color != null) {
        stream.WriteByte(0x32);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Color));
      }
      stream.WriteByte(0x38);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.ShowType);
      // Returns the scratch stream so later Serialize calls can reuse it.
      ProtocolParser.Stack.Push(memStream);
    }

    /// <summary>
    /// ToArray copies the whole buffer whatever the stream's position, giving exactly the
    /// serialized body.
    /// </summary>
    public static byte[] SerializeToBytes(WebCommentFeed instance) {
      using (MemoryStream ms = new MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes to an array first to learn the size, then writes it as a varint prefix; a 12-byte
    /// body is written as 0x0C followed by the 12 bytes.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, WebCommentFeed instance) {
      byte[] buffer  = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, ((uint) (buffer.Length)));
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  /// <summary>
  /// Comment shown once with a repeat count: Id field 1 and Content field 2 (strings), ComboCount
  /// field 3 (varint).
  /// </summary>
  public class WebComboCommentFeed {

    public string Id { get; set; }
    public string Content { get; set; }
    public uint ComboCount { get; set; }

    public static WebComboCommentFeed Deserialize(Stream stream) {
      WebComboCommentFeed instance = new WebComboCommentFeed();
      Deserialize(stream, instance);
      return instance;
    }

    public static WebComboCommentFeed DeserializeLengthDelimited(Stream stream) {
      WebComboCommentFeed instance = new WebComboCommentFeed();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WebComboCommentFeed DeserializeLength(Stream stream, int length) {
      WebComboCommentFeed instance = new WebComboCommentFeed();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WebComboCommentFeed Deserialize(byte[] buffer) {
      WebComboCommentFeed instance = new WebComboCommentFeed();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static WebComboCommentFeed Deserialize(byte[] buffer, WebComboCommentFeed instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// No property is reset before reading, so when an instance is reused, any field missing from
    /// the input keeps its earlier value.
    /// </summary>
    public static WebComboCommentFeed Deserialize(Stream stream, WebComboCommentFeed instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            instance.Content = ProtocolParser.ReadString(stream);
            continue;
          // 24 = field 3 with varint wire type; the value is read as 32 bits.
          case 24:
            instance.ComboCount = ProtocolParser.ReadUInt32(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static WebComboCommentFeed DeserializeLengthDelimited(Stream stream, WebComboCommentFeed instance) {
      // Same absolute-limit rule as the other prefixed readers: prefix value plus the position
      // right after the prefix.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            instance.Content = ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.ComboCount = ProtocolParser.ReadUInt32(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static WebComboCommentFeed DeserializeLength(Stream stream, int length, WebComboCommentFeed instance) {
      // The stream must support Position, because the limit is measured from where reading starts.
      long limit = stream.Position + length;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            instance.Content = ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.ComboCount = ProtocolParser.ReadUInt32(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }



    /// <summary>
    /// No nested message here; only the string fields are optional, and ComboCount is always
    /// written.
    /// </summary>
    public static void Serialize(Stream stream, WebComboCommentFeed instance) {
      MemoryStream memStream = ProtocolParser.Stack.Pop();
      if (instance.Id != null) {
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Id));
      }
      if (instance.Content != null) {
        stream.WriteByte(0x12);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Content));
      }
      // 0x18 is field 3 varint; a count of 0 is still written, as 0x18 0x00.
      stream.WriteByte(0x18);
      ProtocolParser.WriteUInt32(stream, instance.ComboCount);
      ProtocolParser.Stack.Push(memStream);
    }

    public static byte[] SerializeToBytes(WebComboCommentFeed instance) {
      using (MemoryStream ms = new MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Output can be read back with DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, WebComboCommentFeed instance) {
      byte[] buffer  = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, ((uint) (buffer.Length)));
      stream.Write(buffer, 0, buffer.Length);
    }
  }

  /// <summary>
  /// System notice: Id 1, User 2 (nested), Time 3, Conte 4, DisplayDuration 5, SortRank 6,
  /// DisplayType 7; every field except Id, User and Conte is a varint.
  /// </summary>
  public class WebSystemNoticeFeed {
        
    public string Id { get; set; }
    public SimpleUserInfo User { get; set; }
    public ulong Time { get; set; }
    public string Conte { get; set; }
    public ulong DisplayDuration { get; set; }
    public ulong SortRank { get; set; }

    public  DisplayType DisplayType { get; set; }
    

    public static WebSystemNoticeFeed Deserialize(Stream stream) {
      WebSystemNoticeFeed instance = new WebSystemNoticeFeed();
      Deserialize(stream, instance);
      return instance;
    }

    public static WebSystemNoticeFeed DeserializeLengthDelimited(Stream stream) {
      WebSystemNoticeFeed instance = new WebSystemNoticeFeed();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WebSystemNoticeFeed DeserializeLength(Stream stream, int length) {
      WebSystemNoticeFeed instance = new WebSystemNoticeFeed();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WebSystemNoticeFeed Deserialize(byte[] buffer) {
      WebSystemNoticeFeed instance = new WebSystemNoticeFeed();
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static WebSystemNoticeFeed Deserialize(byte[] buffer, WebSystemNoticeFeed instance) {
      using (MemoryStream ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static WebSystemNoticeFeed Deserialize(Stream stream, WebSystemNoticeFeed instance) {
      // DisplayType is the only property reset before reading; it defaults to UNKNOWN_DISPLAY_TYPE
      // when field 7 is absent.
      instance.DisplayType = DisplayType.UNKNOWN_DISPLAY_TYPE;
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            // An existing User is read into in place, so a reused notice merges nested user fields
            // rather than replacing them.
            if (instance.User == null) instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
            else SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
            continue;
          // 24 = field 3 varint, stored as a 64-bit Time.
          case 24:
            instance.Time = ProtocolParser.ReadUInt64(stream);
            continue;
          case 34:
            instance.Conte = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.DisplayDuration = ProtocolParser.ReadUInt64(stream);
            continue;
          // 48 = field 6 varint (SortRank); 40 just above is field 5 (DisplayDuration).
          case 48:
            instance.SortRank = ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            // Undefined numbers are kept as they are, just as ShowType is kept in the comment
            // feed.
            instance.DisplayType = (DisplayType) ProtocolParser.ReadUInt64(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static WebSystemNoticeFeed DeserializeLengthDelimited(Stream stream, WebSystemNoticeFeed instance) {
      instance.DisplayType = DisplayType.UNKNOWN_DISPLAY_TYPE;
      // Limit covers only this message's body, so a following message in the same stream is left
      // unread.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            if (instance.User == null) instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
            else SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 24:
            instance.Time = ProtocolParser.ReadUInt64(stream);
            continue;
          case 34:
            instance.Conte = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.DisplayDuration = ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.SortRank = ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.DisplayType = (DisplayType) ProtocolParser.ReadUInt64(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      // Rejects a field that crossed the prefixed length instead of returning a partly misread
      // notice.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static WebSystemNoticeFeed DeserializeLength(Stream stream, int length, WebSystemNoticeFeed instance) {
      instance.DisplayType = DisplayType.UNKNOWN_DISPLAY_TYPE;
      // Bounded by the caller's length rather than a prefix; otherwise it follows the same loop.
      long limit = stream.Position + length;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Id = ProtocolParser.ReadString(stream);
            continue;
          case 18:
            if (instance.User == null) instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
            else SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 24:
            instance.Time = ProtocolParser.ReadUInt64(stream);
            continue;
          case 34:
            instance.Conte = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.DisplayDuration = ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.SortRank = ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.DisplayType = (DisplayType) ProtocolParser.ReadUInt64(stream);
            continue;
        }
        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0) {
          throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        ProtocolParser.SkipKey(stream, key);
      }
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }



    /// <summary>
    /// Emits fields in order 1 to 7; only Id, User and Conte may be left out, when they are null.
    /// </summary>
    public static void Serialize(Stream stream, WebSystemNoticeFeed instance) {
      MemoryStream memStream = ProtocolParser.Stack.Pop();
      if (instance.Id != null) {
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Id));
      }
      if (instance.User != null) {
        stream.WriteByte(0x12);
        // Clears the pooled stream so the User length counts only this user's bytes.
        memStream.SetLength(0);
        SimpleUserInfo.Serialize(memStream, instance.User);
        uint sLength1 = (uint)memStream.Length;
        ProtocolParser.WriteUInt32(stream, sLength1);
        memStream.WriteTo(stream);
      }
      // Time is always written, so a zero time still appears as 0x18 0x00.
      stream.WriteByte(0x18);
      ProtocolParser.WriteUInt64(stream, instance.Time);
      if (instance.Conte != null) {
        stream.WriteByte(0x22);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Conte));
      }
      stream.WriteByte(0x28);
      ProtocolParser.WriteUInt64(stream, instance.DisplayDuration);
      // 0x30 is field 6 varint for SortRank, and 0x38 is field 7 for DisplayType, written as its
      // underlying number.
      stream.WriteByte(0x30);
      ProtocolParser.WriteUInt64(stream, instance.SortRank);
      stream.WriteByte(0x38);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.DisplayType);
      // Hands the scratch stream back to the pool so the next Serialize can borrow it.
      ProtocolParser.Stack.Push(memStream);
    }

    public static byte[] SerializeToBytes(WebSystemNoticeFeed instance) {
      using (MemoryStream ms = new MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Writes the varint length and then the body, the layout that DeserializeLengthDelimited
    /// expects.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, WebSystemNoticeFeed instance) {
      byte[] buffer  = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, ((uint) (buffer.Length)));
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
#endregion
