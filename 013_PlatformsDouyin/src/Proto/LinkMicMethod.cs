/*
 * Reads and writes a link-mic message and its nested records in protobuf wire format, using
 * ProtocolParser for varints, strings, keys and skipping. Each class pairs settable properties
 * with static Deserialize overloads that read to end of stream, read a varint length prefix first,
 * or read a byte count the caller gives. Every overload merges into an instance: present fields
 * overwrite, lists are appended to, absent fields keep their values. Serialize borrows a scratch
 * MemoryStream from ProtocolParser.Stack so each nested message's length can be written before its
 * bytes, and it throws when a string or message it treats as required is null. Parsing recurses
 * from LinkMicMethod into UserScore and MapContributorList, then into ContributorList.
 */
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using System.Text;
namespace Platforms.Douyin.Proto
{
  /// <summary>
  /// Each property maps to one protobuf field number. Every key byte in the case labels and
  /// WriteByte calls is field number times 8 plus wire type (0 for varint, 2 for length-delimited).
  /// Fields 1 to 15 give keys below 128, which fit in one byte, so the readers match those keys
  /// directly. Fields 16 and up need a two-byte key and go through ReadKey.
  /// </summary>
  public class LinkMicMethod
  {
    /// <summary>
    /// Field 3, a length-delimited string. Serialize throws if it is null.
    /// </summary>
    public string AccessKey { get; set; }

    /// <summary>
    /// Field 4, varint.
    /// </summary>
    public long AnchorLinkmicId { get; set; }

    /// <summary>
    /// Field 14, varint.
    /// </summary>
    public long Answer { get; set; }

    /// <summary>
    /// Field 8, varint.
    /// </summary>
    public long ChannelId { get; set; }

    /// <summary>
    /// Field 1, an embedded message. Serialize requires it to be non-null. When the field appears
    /// more than once while reading, later occurrences merge into the existing object instead of
    /// replacing it.
    /// </summary>
    public Common Common { get; set; }

    /// <summary>
    /// Field 22, repeated. Each occurrence on the wire adds one entry. Entries with the same Key
    /// are all kept, in arrival order.
    /// </summary>
    public List<LinkMicMethod.MapContributorList> Contributors { get; set; }

    /// <summary>
    /// Field 11, varint.
    /// </summary>
    public long Dimension { get; set; }

    /// <summary>
    /// Field 16, varint. Its key needs two bytes, so the readers handle it in the ReadKey branch.
    /// </summary>
    public long Duration { get; set; }

    /// <summary>
    /// Field 6, varint.
    /// </summary>
    public long FanTicket { get; set; }

    /// <summary>
    /// Field 24, varint, read through the ReadKey branch.
    /// </summary>
    public long FromUserId { get; set; }

    /// <summary>
    /// Field 13, varint.
    /// </summary>
    public long InviteUid { get; set; }

    /// <summary>
    /// Field 9, varint. It is separate from LinkmicLayout, which is field 23.
    /// </summary>
    public long Layout { get; set; }

    /// <summary>
    /// Field 23, varint, read through the ReadKey branch.
    /// </summary>
    public long LinkmicLayout { get; set; }

    /// <summary>
    /// Field 18, varint.
    /// </summary>
    public long MatchType { get; set; }

    /// <summary>
    /// Field 2, varint.
    /// </summary>
    public long MessageType { get; set; }

    /// <summary>
    /// Field 20, a string. Serialize throws if it is null.
    /// </summary>
    public string Prompts { get; set; }

    /// <summary>
    /// Field 15, varint. StartTimeMs is a separate field (26), and nothing here derives one from
    /// the other.
    /// </summary>
    public long StartTime { get; set; }

    /// <summary>
    /// Field 26, varint, read through the ReadKey branch.
    /// </summary>
    public long StartTimeMs { get; set; }

    /// <summary>
    /// Field 12, a string. Serialize throws if it is null.
    /// </summary>
    public string Theme { get; set; }

    /// <summary>
    /// Field 25, a string. Serialize throws if it is null.
    /// </summary>
    public string Tips { get; set; }

    /// <summary>
    /// Field 21, varint.
    /// </summary>
    public long ToUserId { get; set; }

    /// <summary>
    /// Field 7, varint.
    /// </summary>
    public long TotalLinkmicFanTicket { get; set; }

    /// <summary>
    /// Field 5, varint.
    /// </summary>
    public long UserId { get; set; }

    /// <summary>
    /// Field 17, repeated embedded messages, appended one per occurrence.
    /// </summary>
    public List<LinkMicMethod.UserScore> UserScores { get; set; }

    /// <summary>
    /// Field 10, varint.
    /// </summary>
    public long Vendor { get; set; }

    /// <summary>
    /// Field 19, read and written with ReadBool and WriteBool. False is still written.
    /// </summary>
    public bool Win { get; set; }

    /// <summary>
    /// Reads fields until the stream ends. The stream must therefore hold exactly one message: any
    /// bytes after it would be parsed as more fields of this one.
    /// </summary>
    public static LinkMicMethod Deserialize(Stream stream)
    {
      LinkMicMethod instance = new LinkMicMethod();
      LinkMicMethod.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint length prefix and consumes exactly that many bytes. This leaves the stream
    /// at the start of whatever follows, which suits messages packed one after another.
    /// </summary>
    public static LinkMicMethod DeserializeLengthDelimited(Stream stream)
    {
      LinkMicMethod instance = new LinkMicMethod();
      LinkMicMethod.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// For callers that already know the byte count. No prefix is read here.
    /// </summary>
    public static LinkMicMethod DeserializeLength(Stream stream, int length)
    {
      LinkMicMethod instance = new LinkMicMethod();
      LinkMicMethod.DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The whole array is treated as one message. The wrapping MemoryStream is disposed once
    /// parsing ends.
    /// </summary>
    public static LinkMicMethod Deserialize(byte[] buffer)
    {
      LinkMicMethod instance = new LinkMicMethod();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        LinkMicMethod.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Merges the buffer into a caller-supplied instance. Fields absent from the buffer keep their
    /// earlier values, and both lists grow instead of being replaced.
    /// </summary>
    public static LinkMicMethod Deserialize(byte[] buffer, LinkMicMethod instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        LinkMicMethod.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Unbounded reader: end of stream is the only stop condition. Each pass reads one key and its
    /// payload, then loops.
    /// </summary>
    public static LinkMicMethod Deserialize(Stream stream, LinkMicMethod instance)
    {
      // The lists are created only when null, so the Add calls below never hit null. Parsing twice
      // into the same instance appends to lists that already exist.
      if (instance.Contributors == null)
        instance.Contributors = new List<LinkMicMethod.MapContributorList>();
      if (instance.UserScores == null)
        instance.UserScores = new List<LinkMicMethod.UserScore>();
      while (true)
      {
        // ReadByte returns an int so that -1 (end of stream) can be told apart from a real key
        // byte such as 255.
        int keyByte = stream.ReadByte();
        if (keyByte != -1)
        {
          switch (keyByte)
          {
            // 10 = field 1 × 8 + wire type 2. A second occurrence is merged into the existing
            // Common through the overload that takes an instance.
            case 10:
              if (instance.Common == null)
              {
                instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
                continue;
              }
              Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
              continue;
            // The varint is read as ulong and cast to long. In an unchecked context, values above
            // long.MaxValue wrap to negative: 2^64 − 1 reads back as −1, which mirrors the (ulong)
            // cast in Serialize.
            case 16:
              instance.MessageType = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            // 26 = field 3 × 8 + 2. If the field repeats, the last string read wins.
            case 26:
              instance.AccessKey = ProtocolParser.ReadString(stream);
              continue;
            case 32:
              instance.AnchorLinkmicId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 40:
              instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 48:
              instance.FanTicket = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 56:
              instance.TotalLinkmicFanTicket = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 64:
              instance.ChannelId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 72:
              instance.Layout = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 80:
              instance.Vendor = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 88:
              instance.Dimension = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            // 98 = field 12 × 8 + 2, a length-delimited string.
            case 98:
              instance.Theme = ProtocolParser.ReadString(stream);
              continue;
            case 104:
              instance.InviteUid = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 112:
              instance.Answer = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 120:
              instance.StartTime = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            // The key byte was already consumed, so it is passed to ReadKey, which reads the rest
            // of a multi-byte varint key. For example, bytes 178, 1 give 50 + 1 × 128 = 178, which
            // is field 22 (178 / 8) with wire type 2 (178 mod 8).
            default:
              Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              switch (key.Field)
              {
                // Fields 16 to 26 have keys of 128 or more, so no single-byte case above can match
                // them. Here they are dispatched by field number, and each is read only when its
                // wire type matches what the case expects.
                case 16:
                  if (key.WireType != Wire.Varint)
                    continue;
                  instance.Duration = (long) ProtocolParser.ReadUInt64(stream);
                  continue;
                case 17:
                  if (key.WireType != Wire.LengthDelimited)
                    continue;
                  // Each field-17 entry reads its own length prefix, and each is added to
                  // UserScores in arrival order.
                  instance.UserScores.Add(LinkMicMethod.UserScore.DeserializeLengthDelimited(stream));
                  continue;
                case 18:
                  if (key.WireType != Wire.Varint)
                    continue;
                  instance.MatchType = (long) ProtocolParser.ReadUInt64(stream);
                  continue;
                case 19:
                  if (key.WireType != Wire.Varint)
                    continue;
                  // ReadBool reads the varint payload and maps it to a bool.
                  instance.Win = ProtocolParser.ReadBool(stream);
                  continue;
                case 20:
                  if (key.WireType != Wire.LengthDelimited)
                    continue;
                  instance.Prompts = ProtocolParser.ReadString(stream);
                  continue;
                case 21:
                  if (key.WireType != Wire.Varint)
                    continue;
                  instance.ToUserId = (long) ProtocolParser.ReadUInt64(stream);
                  continue;
                case 22:
                  if (key.WireType != Wire.LengthDelimited)
                    continue;
                  // Each field-22 entry is one Key/Value pair. Two entries with the same Key both
                  // stay in the list.
                  instance.Contributors.Add(LinkMicMethod.MapContributorList.DeserializeLengthDelimited(stream));
                  continue;
                case 23:
                  if (key.WireType != Wire.Varint)
                    continue;
                  instance.LinkmicLayout = (long) ProtocolParser.ReadUInt64(stream);
                  continue;
                case 24:
                  if (key.WireType != Wire.Varint)
                    continue;
                  instance.FromUserId = (long) ProtocolParser.ReadUInt64(stream);
                  continue;
                case 25:
                  if (key.WireType != Wire.LengthDelimited)
                    continue;
                  instance.Tips = ProtocolParser.ReadString(stream);
                  continue;
                case 26:
                  if (key.WireType != Wire.Varint)
                    continue;
                  instance.StartTimeMs = (long) ProtocolParser.ReadUInt64(stream);
                  continue;
                // Field number 0 is invalid in protobuf. It means the reader is misaligned or the
                // data is corrupt, so parsing stops with an exception.
                case 0:
                  throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              // For field numbers this class does not know, SkipKey consumes the payload according
              // to the wire type. The next ReadByte then lands on a key, and unknown fields do not
              // stop parsing.
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        else
          break;
      }
      // Reached only after ReadByte returned −1.
      return instance;
    }

    /// <summary>
    /// Bounded reader. It handles fields exactly like the unbounded one but stops at a varint
    /// length prefix instead of at end of stream. It reads Stream.Position, so the stream must
    /// support that property.
    /// </summary>
    public static LinkMicMethod DeserializeLengthDelimited(Stream stream, LinkMicMethod instance)
    {
      if (instance.Contributors == null)
        instance.Contributors = new List<LinkMicMethod.MapContributorList>();
      if (instance.UserScores == null)
        instance.UserScores = new List<LinkMicMethod.UserScore>();
      // Example: the prefix byte at position 100 holds 20. After the read, Position is 101, so the
      // message ends at 121.
      long length = ProtocolParser.ReadUInt32(stream);
      long position = stream.Position + length;
      // The check runs only between fields. A field that starts before the end is read in full
      // even if it runs past the end.
      while (stream.Position < position)
      {
        int keyByte = stream.ReadByte();
        // Inside a declared length, running out of bytes is an error, unlike in the unbounded
        // reader.
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if (instance.Common == null)
            {
              instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
              continue;
            }
            Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            continue;
          case 16:
            instance.MessageType = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            instance.AccessKey = ProtocolParser.ReadString(stream);
            continue;
          case 32:
            instance.AnchorLinkmicId = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.FanTicket = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.TotalLinkmicFanTicket = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 64:
            instance.ChannelId = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 72:
            instance.Layout = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 80:
            instance.Vendor = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 88:
            instance.Dimension = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 98:
            instance.Theme = ProtocolParser.ReadString(stream);
            continue;
          case 104:
            instance.InviteUid = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 112:
            instance.Answer = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 120:
            instance.StartTime = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // This is the same two-byte key dispatch as in the unbounded reader. A skipped field
            // still counts toward the length limit, because SkipKey advances Position.
            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch (key.Field)
            {
              case 16:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.Duration = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 17:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.UserScores.Add(LinkMicMethod.UserScore.DeserializeLengthDelimited(stream));
                continue;
              case 18:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.MatchType = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 19:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.Win = ProtocolParser.ReadBool(stream);
                continue;
              case 20:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.Prompts = ProtocolParser.ReadString(stream);
                continue;
              case 21:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.ToUserId = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 22:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.Contributors.Add(LinkMicMethod.MapContributorList.DeserializeLengthDelimited(stream));
                continue;
              case 23:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.LinkmicLayout = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 24:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.FromUserId = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 25:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.Tips = ProtocolParser.ReadString(stream);
                continue;
              case 26:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.StartTimeMs = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      // Landing exactly on the end means the last field finished at the boundary. With end 121, a
      // field that leaves Position at 123 overran into the following bytes, and the read is
      // rejected.
      if (stream.Position == position)
        return instance;
      throw new ProtocolBufferException("Read past max limit");
    }

    /// <summary>
    /// Same as the bounded reader, except the caller supplies the byte count instead of reading a
    /// prefix.
    /// </summary>
    public static LinkMicMethod DeserializeLength(Stream stream, int length, LinkMicMethod instance)
    {
      if (instance.Contributors == null)
        instance.Contributors = new List<LinkMicMethod.MapContributorList>();
      if (instance.UserScores == null)
        instance.UserScores = new List<LinkMicMethod.UserScore>();
      // With length 0, the loop never runs. The instance comes back unchanged apart from its lists
      // being non-null.
      long position = stream.Position + length;
      while (stream.Position < position)
      {
        int keyByte = stream.ReadByte();
        // Running out of bytes before the count given by the caller throws here, not at the final
        // position check.
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if (instance.Common == null)
            {
              instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
              continue;
            }
            Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            continue;
          case 16:
            instance.MessageType = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            instance.AccessKey = ProtocolParser.ReadString(stream);
            continue;
          case 32:
            instance.AnchorLinkmicId = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.FanTicket = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.TotalLinkmicFanTicket = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 64:
            instance.ChannelId = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 72:
            instance.Layout = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 80:
            instance.Vendor = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 88:
            instance.Dimension = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 98:
            instance.Theme = ProtocolParser.ReadString(stream);
            continue;
          case 104:
            instance.InviteUid = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 112:
            instance.Answer = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          case 120:
            instance.StartTime = (long) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch (key.Field)
            {
              case 16:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.Duration = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 17:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.UserScores.Add(LinkMicMethod.UserScore.DeserializeLengthDelimited(stream));
                continue;
              case 18:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.MatchType = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 19:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.Win = ProtocolParser.ReadBool(stream);
                continue;
              case 20:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.Prompts = ProtocolParser.ReadString(stream);
                continue;
              case 21:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.ToUserId = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 22:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.Contributors.Add(LinkMicMethod.MapContributorList.DeserializeLengthDelimited(stream));
                continue;
              case 23:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.LinkmicLayout = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 24:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.FromUserId = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 25:
                if (key.WireType != Wire.LengthDelimited)
                  continue;
                instance.Tips = ProtocolParser.ReadString(stream);
                continue;
              case 26:
                if (key.WireType != Wire.Varint)
                  continue;
                instance.StartTimeMs = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      // Position must match the start plus length exactly, so a field running past the given count
      // raises an exception.
      if (stream.Position == position)
        return instance;
      throw new ProtocolBufferException("Read past max limit");
    }

    /// <summary>
    /// Writes fields in property-name order, not field-number order. Protobuf readers, this class's
    /// own included, accept any field order. Every scalar is written even when it is zero, and both
    /// lists are written entry by entry.
    /// </summary>
    public static void Serialize(Stream stream, LinkMicMethod instance)
    {
      // This scratch buffer holds each nested message while it is serialized, so the nested length
      // can be written before its bytes. It goes back on the stack at the end.
      MemoryStream memoryStream = ProtocolParser.Stack.Pop();
      // The required-field checks are spread through the write sequence. When a later one throws,
      // the fields before it are already in the output stream.
      if (instance.AccessKey == null)
        throw new ProtocolBufferException("AccessKey is required by the proto specification.");
      stream.WriteByte((byte) 26);
      // The string is UTF-8 encoded and written as a length-delimited payload after key 26 (field
      // 3).
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.AccessKey));
      stream.WriteByte((byte) 32);
      // A negative value cast to ulong has its top bit set. As a varint it therefore takes the
      // full ten bytes: −1 is written as nine 0xFF bytes and a final 0x01.
      ProtocolParser.WriteUInt64(stream, (ulong) instance.AnchorLinkmicId);
      stream.WriteByte((byte) 112);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Answer);
      stream.WriteByte((byte) 64);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.ChannelId);
      if (instance.Common == null)
        throw new ProtocolBufferException("Common is required by the proto specification.");
      // 10 is the key for field 1 with wire type 2. The bytes for Common follow as a
      // length-prefixed block.
      stream.WriteByte((byte) 10);
      // SetLength(0) discards whatever the last nested message left in the buffer. Without it, old
      // bytes would be counted and copied too.
      memoryStream.SetLength(0L);
      Platforms.Douyin.Proto.Common.Serialize(memoryStream, instance.Common);
      // The nested message's byte count is written as a varint, and the message body follows.
      ProtocolParser.WriteUInt32(stream, (uint) memoryStream.Length);
      // WriteTo copies the buffer's whole content into the output stream.
      memoryStream.WriteTo(stream);
      // A null list writes nothing. An empty list also writes nothing, so the two look the same
      // after a round trip.
      if (instance.Contributors != null)
      {
        foreach (LinkMicMethod.MapContributorList contributor in instance.Contributors)
        {
          // The key bytes 178, 1 are the varint 50 + 128 = 178, which is field 22 with wire type
          // 2. Every entry gets its own key and length prefix.
          stream.WriteByte((byte) 178);
          stream.WriteByte((byte) 1);
          memoryStream.SetLength(0L);
          LinkMicMethod.MapContributorList.Serialize(memoryStream, contributor);
          ProtocolParser.WriteUInt32(stream, (uint) memoryStream.Length);
          memoryStream.WriteTo(stream);
        }
      }
      stream.WriteByte((byte) 88);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Dimension);
      // The key bytes 128, 1 decode to 128, which is field 16 with wire type 0.
      stream.WriteByte((byte) 128);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Duration);
      stream.WriteByte((byte) 48);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.FanTicket);
      // 192, 1 decode to 64 + 128 = 192, which is field 24 with wire type 0.
      stream.WriteByte((byte) 192);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.FromUserId);
      stream.WriteByte((byte) 104);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.InviteUid);
      stream.WriteByte((byte) 72);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Layout);
      // 184, 1 decode to 56 + 128 = 184, which is field 23 with wire type 0.
      stream.WriteByte((byte) 184);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.LinkmicLayout);
      // 144, 1 decode to 16 + 128 = 144, which is field 18 with wire type 0.
      stream.WriteByte((byte) 144);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.MatchType);
      stream.WriteByte((byte) 16);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.MessageType);
      // If Prompts is null, the exception comes after Common, the contributors and many scalars
      // are already written.
      if (instance.Prompts == null)
        throw new ProtocolBufferException("Prompts is required by the proto specification.");
      // 162, 1 decode to 34 + 128 = 162, which is field 20 with wire type 2.
      stream.WriteByte((byte) 162);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Prompts));
      stream.WriteByte((byte) 120);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.StartTime);
      // 208, 1 decode to 80 + 128 = 208, which is field 26 with wire type 0.
      stream.WriteByte((byte) 208);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.StartTimeMs);
      if (instance.Theme == null)
        throw new ProtocolBufferException("Theme is required by the proto specification.");
      // 98 = field 12 × 8 + 2.
      stream.WriteByte((byte) 98);
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Theme));
      if (instance.Tips == null)
        throw new ProtocolBufferException("Tips is required by the proto specification.");
      // 202, 1 decode to 74 + 128 = 202, which is field 25 with wire type 2.
      stream.WriteByte((byte) 202);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Tips));
      // 168, 1 decode to 40 + 128 = 168, which is field 21 with wire type 0.
      stream.WriteByte((byte) 168);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.ToUserId);
      stream.WriteByte((byte) 56);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.TotalLinkmicFanTicket);
      stream.WriteByte((byte) 40);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.UserId);
      if (instance.UserScores != null)
      {
        foreach (LinkMicMethod.UserScore userScore in instance.UserScores)
        {
          // 138, 1 decode to 10 + 128 = 138, which is field 17 with wire type 2. Each UserScore is
          // written as its own length-prefixed block.
          stream.WriteByte((byte) 138);
          stream.WriteByte((byte) 1);
          memoryStream.SetLength(0L);
          LinkMicMethod.UserScore.Serialize(memoryStream, userScore);
          ProtocolParser.WriteUInt32(stream, (uint) memoryStream.Length);
          memoryStream.WriteTo(stream);
        }
      }
      stream.WriteByte((byte) 80);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Vendor);
      // 152, 1 decode to 24 + 128 = 152, which is field 19 with wire type 0.
      stream.WriteByte((byte) 152);
      stream.WriteByte((byte) 1);
      ProtocolParser.WriteBool(stream, instance.Win);
      // Returns the scratch buffer so a later Serialize can reuse it.
      ProtocolParser.Stack.Push(memoryStream);
    }

    /// <summary>
    /// Uses a fresh MemoryStream on every call. ToArray returns only the bytes written, not the
    /// stream's spare capacity.
    /// </summary>
    public static byte[] SerializeToBytes(LinkMicMethod instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        LinkMicMethod.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Writes the body length as a varint before the body. A 300-byte body gets the prefix 0xAC
    /// 0x02: the low seven bits are 44 plus the continue bit 0x80, and 300 &gt;&gt; 7 is 2.
    /// DeserializeLengthDelimited reads exactly this layout.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, LinkMicMethod instance)
    {
      byte[] bytes = LinkMicMethod.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Nested record with Score as field 1, Rank as field 2 and UserId as field 3, all varints, and
    /// User as field 4, an embedded message.
    /// </summary>
    public class ContributorList
    {
      /// <summary>
      /// Field 2, varint.
      /// </summary>
      public long Rank { get; set; }

      /// <summary>
      /// Field 1, varint.
      /// </summary>
      public long Score { get; set; }

      /// <summary>
      /// Field 4. Serialize requires it to be non-null, and a repeated occurrence merges into the
      /// existing object.
      /// </summary>
      public User User { get; set; }

      /// <summary>
      /// Field 3, varint.
      /// </summary>
      public long UserId { get; set; }

      /// <summary>
      /// Reads to end of stream, so the stream must contain just this record.
      /// </summary>
      public static LinkMicMethod.ContributorList Deserialize(Stream stream)
      {
        LinkMicMethod.ContributorList instance = new LinkMicMethod.ContributorList();
        LinkMicMethod.ContributorList.Deserialize(stream, instance);
        return instance;
      }

      public static LinkMicMethod.ContributorList DeserializeLengthDelimited(Stream stream)
      {
        LinkMicMethod.ContributorList instance = new LinkMicMethod.ContributorList();
        LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream, instance);
        return instance;
      }

      public static LinkMicMethod.ContributorList DeserializeLength(Stream stream, int length)
      {
        LinkMicMethod.ContributorList instance = new LinkMicMethod.ContributorList();
        LinkMicMethod.ContributorList.DeserializeLength(stream, length, instance);
        return instance;
      }

      public static LinkMicMethod.ContributorList Deserialize(byte[] buffer)
      {
        LinkMicMethod.ContributorList instance = new LinkMicMethod.ContributorList();
        using (MemoryStream memoryStream = new MemoryStream(buffer))
          LinkMicMethod.ContributorList.Deserialize(memoryStream, instance);
        return instance;
      }

      /// <summary>
      /// Merges into the given instance. Fields absent from the buffer keep their values.
      /// </summary>
      public static LinkMicMethod.ContributorList Deserialize(
        byte[] buffer,
        LinkMicMethod.ContributorList instance)
      {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
          LinkMicMethod.ContributorList.Deserialize(memoryStream, instance);
        return instance;
      }

      /// <summary>
      /// Unbounded reader. This class has no list fields, so nothing needs to be created before the
      /// loop.
      /// </summary>
      public static LinkMicMethod.ContributorList Deserialize(
        Stream stream,
        LinkMicMethod.ContributorList instance)
      {
        while (true)
        {
          int keyByte = stream.ReadByte();
          if (keyByte != -1)
          {
            switch (keyByte)
            {
              case 8:
                instance.Score = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 16:
                instance.Rank = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 24:
                instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              // 34 = field 4 × 8 + 2, an embedded User that carries its own length prefix.
              case 34:
                if (instance.User == null)
                {
                  instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
                  continue;
                }
                Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
                continue;
              default:
                // All known fields here have single-byte keys. Every unmatched key therefore goes
                // straight to the field-0 check and is then skipped.
                Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
                if (key.Field == 0U)
                  throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                ProtocolParser.SkipKey(stream, key);
                continue;
            }
          }
          else
            break;
        }
        return instance;
      }

      /// <summary>
      /// Bounded by a varint length prefix, and it reads Stream.Position in the same way as the
      /// outer message's bounded reader.
      /// </summary>
      public static LinkMicMethod.ContributorList DeserializeLengthDelimited(
        Stream stream,
        LinkMicMethod.ContributorList instance)
      {
        long length = ProtocolParser.ReadUInt32(stream);
        // The end offset is computed after the prefix has been read, so the prefix bytes do not
        // count toward the length.
        long position = stream.Position + length;
        while (stream.Position < position)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Score = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.Rank = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 24:
              instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 34:
              if (instance.User == null)
              {
                instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
                continue;
              }
              Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
              continue;
            default:
              Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field == 0U)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        // Any overshoot past the declared length is rejected here.
        if (stream.Position == position)
          return instance;
        throw new ProtocolBufferException("Read past max limit");
      }

      /// <summary>
      /// The caller supplies the byte count; no prefix is read.
      /// </summary>
      public static LinkMicMethod.ContributorList DeserializeLength(
        Stream stream,
        int length,
        LinkMicMethod.ContributorList instance)
      {
        // With length 0, the loop is skipped and the instance is returned untouched.
        long position = stream.Position + length;
        while (stream.Position < position)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Score = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.Rank = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 24:
              instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 34:
              if (instance.User == null)
              {
                instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
                continue;
              }
              Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
              continue;
            default:
              Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field == 0U)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        if (stream.Position == position)
          return instance;
        // The field ending past the given count causes the exception here.
        throw new ProtocolBufferException("Read past max limit");
      }

      /// <summary>
      /// Writes Rank, Score, User and UserId in that order, which is by name, not field number.
      /// Rank and Score are already in the stream if the User check throws.
      /// </summary>
      public static void Serialize(Stream stream, LinkMicMethod.ContributorList instance)
      {
        MemoryStream memoryStream = ProtocolParser.Stack.Pop();
        stream.WriteByte((byte) 16);
        ProtocolParser.WriteUInt64(stream, (ulong) instance.Rank);
        stream.WriteByte((byte) 8);
        ProtocolParser.WriteUInt64(stream, (ulong) instance.Score);
        if (instance.User == null)
          throw new ProtocolBufferException("User is required by the proto specification.");
        stream.WriteByte((byte) 34);
        // User is serialized into the cleared scratch buffer first, so its length can come before
        // its bytes.
        memoryStream.SetLength(0L);
        Platforms.Douyin.Proto.User.Serialize(memoryStream, instance.User);
        ProtocolParser.WriteUInt32(stream, (uint) memoryStream.Length);
        memoryStream.WriteTo(stream);
        stream.WriteByte((byte) 24);
        ProtocolParser.WriteUInt64(stream, (ulong) instance.UserId);
        // Returns the scratch buffer to ProtocolParser.Stack.
        ProtocolParser.Stack.Push(memoryStream);
      }

      /// <summary>
      /// Fresh stream on each call; the returned array holds only the serialized bytes.
      /// </summary>
      public static byte[] SerializeToBytes(LinkMicMethod.ContributorList instance)
      {
        using (MemoryStream memoryStream = new MemoryStream())
        {
          LinkMicMethod.ContributorList.Serialize(memoryStream, instance);
          return memoryStream.ToArray();
        }
      }

      /// <summary>
      /// Writes a varint byte count followed by the body, matching DeserializeLengthDelimited.
      /// </summary>
      public static void SerializeLengthDelimited(Stream stream, LinkMicMethod.ContributorList instance)
      {
        byte[] bytes = LinkMicMethod.ContributorList.SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
      }
    }

    /// <summary>
    /// Pair of varints: Score is field 1 and UserId is field 2.
    /// </summary>
    public class UserScore
    {
      public long Score { get; set; }

      public long UserId { get; set; }

      /// <summary>
      /// Reads to end of stream, so any trailing bytes would be taken as more fields.
      /// </summary>
      public static LinkMicMethod.UserScore Deserialize(Stream stream)
      {
        LinkMicMethod.UserScore instance = new LinkMicMethod.UserScore();
        LinkMicMethod.UserScore.Deserialize(stream, instance);
        return instance;
      }

      public static LinkMicMethod.UserScore DeserializeLengthDelimited(Stream stream)
      {
        LinkMicMethod.UserScore instance = new LinkMicMethod.UserScore();
        LinkMicMethod.UserScore.DeserializeLengthDelimited(stream, instance);
        return instance;
      }

      public static LinkMicMethod.UserScore DeserializeLength(Stream stream, int length)
      {
        LinkMicMethod.UserScore instance = new LinkMicMethod.UserScore();
        LinkMicMethod.UserScore.DeserializeLength(stream, length, instance);
        return instance;
      }

      public static LinkMicMethod.UserScore Deserialize(byte[] buffer)
      {
        LinkMicMethod.UserScore instance = new LinkMicMethod.UserScore();
        using (MemoryStream memoryStream = new MemoryStream(buffer))
          LinkMicMethod.UserScore.Deserialize(memoryStream, instance);
        return instance;
      }

      /// <summary>
      /// Merges into an existing instance; a field that is missing keeps its old value.
      /// </summary>
      public static LinkMicMethod.UserScore Deserialize(byte[] buffer, LinkMicMethod.UserScore instance)
      {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
          LinkMicMethod.UserScore.Deserialize(memoryStream, instance);
        return instance;
      }

      /// <summary>
      /// Unbounded reader with no lists to prepare. A repeated field keeps the last value read.
      /// </summary>
      public static LinkMicMethod.UserScore Deserialize(Stream stream, LinkMicMethod.UserScore instance)
      {
        while (true)
        {
          int keyByte = stream.ReadByte();
          if (keyByte != -1)
          {
            switch (keyByte)
            {
              case 8:
                instance.Score = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              case 16:
                instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              default:
                // Unknown keys are parsed in full and skipped. Field 0 aborts.
                Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
                if (key.Field == 0U)
                  throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                ProtocolParser.SkipKey(stream, key);
                continue;
            }
          }
          else
            break;
        }
        return instance;
      }

      /// <summary>
      /// Bounded by a varint length prefix. This is the overload LinkMicMethod uses for each
      /// field-17 entry.
      /// </summary>
      public static LinkMicMethod.UserScore DeserializeLengthDelimited(
        Stream stream,
        LinkMicMethod.UserScore instance)
      {
        long length = ProtocolParser.ReadUInt32(stream);
        long position = stream.Position + length;
        while (stream.Position < position)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Score = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            default:
              Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field == 0U)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        // The exact match confirms that the last field ended on the declared boundary.
        if (stream.Position == position)
          return instance;
        throw new ProtocolBufferException("Read past max limit");
      }

      /// <summary>
      /// The caller gives the byte count, and no prefix is read.
      /// </summary>
      public static LinkMicMethod.UserScore DeserializeLength(
        Stream stream,
        int length,
        LinkMicMethod.UserScore instance)
      {
        long position = stream.Position + length;
        while (stream.Position < position)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Score = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.UserId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            default:
              Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field == 0U)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        // Overshooting the given count raises the exception below.
        if (stream.Position == position)
          return instance;
        throw new ProtocolBufferException("Read past max limit");
      }

      /// <summary>
      /// Both fields are always written. Score 5 and UserId 7 give the bytes 8, 5, 16, 7, each
      /// value fitting in one varint byte.
      /// </summary>
      public static void Serialize(Stream stream, LinkMicMethod.UserScore instance)
      {
        MemoryStream memoryStream = ProtocolParser.Stack.Pop();
        stream.WriteByte((byte) 8);
        ProtocolParser.WriteUInt64(stream, (ulong) instance.Score);
        stream.WriteByte((byte) 16);
        ProtocolParser.WriteUInt64(stream, (ulong) instance.UserId);
        ProtocolParser.Stack.Push(memoryStream);
      }

      /// <summary>
      /// Fresh MemoryStream per call; ToArray copies out just the written bytes.
      /// </summary>
      public static byte[] SerializeToBytes(LinkMicMethod.UserScore instance)
      {
        using (MemoryStream memoryStream = new MemoryStream())
        {
          LinkMicMethod.UserScore.Serialize(memoryStream, instance);
          return memoryStream.ToArray();
        }
      }

      /// <summary>
      /// Length prefix then body, the form read back by DeserializeLengthDelimited.
      /// </summary>
      public static void SerializeLengthDelimited(Stream stream, LinkMicMethod.UserScore instance)
      {
        byte[] bytes = LinkMicMethod.UserScore.SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
      }
    }

    /// <summary>
    /// Has the layout the protobuf standard uses for one map entry: the key is field 1 (varint) and
    /// the value is field 2 (an embedded message). Entries are kept as list items, so a repeated
    /// Key is not collapsed.
    /// </summary>
    public class MapContributorList
    {
      /// <summary>
      /// Field 1, varint.
      /// </summary>
      public long Key { get; set; }

      /// <summary>
      /// Field 2. It may be null; Serialize then omits it.
      /// </summary>
      public LinkMicMethod.ContributorList Value { get; set; }

      /// <summary>
      /// Reads to end of stream, so the stream must hold only this entry.
      /// </summary>
      public static LinkMicMethod.MapContributorList Deserialize(Stream stream)
      {
        LinkMicMethod.MapContributorList instance = new LinkMicMethod.MapContributorList();
        LinkMicMethod.MapContributorList.Deserialize(stream, instance);
        return instance;
      }

      public static LinkMicMethod.MapContributorList DeserializeLengthDelimited(Stream stream)
      {
        LinkMicMethod.MapContributorList instance = new LinkMicMethod.MapContributorList();
        LinkMicMethod.MapContributorList.DeserializeLengthDelimited(stream, instance);
        return instance;
      }

      public static LinkMicMethod.MapContributorList DeserializeLength(Stream stream, int length)
      {
        LinkMicMethod.MapContributorList instance = new LinkMicMethod.MapContributorList();
        LinkMicMethod.MapContributorList.DeserializeLength(stream, length, instance);
        return instance;
      }

      public static LinkMicMethod.MapContributorList Deserialize(byte[] buffer)
      {
        LinkMicMethod.MapContributorList instance = new LinkMicMethod.MapContributorList();
        using (MemoryStream memoryStream = new MemoryStream(buffer))
          LinkMicMethod.MapContributorList.Deserialize(memoryStream, instance);
        return instance;
      }

      /// <summary>
      /// Merges into the given entry; an incoming Value merges into the existing one.
      /// </summary>
      public static LinkMicMethod.MapContributorList Deserialize(
        byte[] buffer,
        LinkMicMethod.MapContributorList instance)
      {
        using (MemoryStream memoryStream = new MemoryStream(buffer))
          LinkMicMethod.MapContributorList.Deserialize(memoryStream, instance);
        return instance;
      }

      /// <summary>
      /// Unbounded reader. It stops only when ReadByte returns −1.
      /// </summary>
      public static LinkMicMethod.MapContributorList Deserialize(
        Stream stream,
        LinkMicMethod.MapContributorList instance)
      {
        while (true)
        {
          int keyByte = stream.ReadByte();
          if (keyByte != -1)
          {
            switch (keyByte)
            {
              case 8:
                instance.Key = (long) ProtocolParser.ReadUInt64(stream);
                continue;
              // 18 = field 2 × 8 + 2. A second occurrence merges into the existing
              // ContributorList.
              case 18:
                if (instance.Value == null)
                {
                  instance.Value = LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream);
                  continue;
                }
                LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream, instance.Value);
                continue;
              default:
                // The type name is written out in full because, inside this class, the simple name
                // Key resolves to the Key property.
                Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
                if (key.Field == 0U)
                  throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                ProtocolParser.SkipKey(stream, key);
                continue;
            }
          }
          else
            break;
        }
        return instance;
      }

      /// <summary>
      /// Bounded by a varint length prefix. This is the overload used for each field-22 entry of
      /// LinkMicMethod.
      /// </summary>
      public static LinkMicMethod.MapContributorList
      DeserializeLengthDelimited(Stream stream, LinkMicMethod.MapContributorList instance)
      {
        long length = ProtocolParser.ReadUInt32(stream);
        // The end offset counts from just after the prefix.
        long position = stream.Position + length;
        while (stream.Position < position)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Key = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 18:
              if (instance.Value == null)
              {
                instance.Value = LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream);
                continue;
              }
              LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream, instance.Value);
              continue;
            default:
              Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field == 0U)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        // Exact equality means the entry ended on its boundary; overshoot throws below.
        if (stream.Position == position)
          return instance;
        throw new ProtocolBufferException("Read past max limit");
      }

      /// <summary>
      /// The caller supplies the byte count; no prefix is read.
      /// </summary>
      public static LinkMicMethod.MapContributorList
      DeserializeLength(Stream stream, int length, LinkMicMethod.MapContributorList instance)
      {
        // With length 0, the entry comes back unchanged.
        long position = stream.Position + length;
        while (stream.Position < position)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Key = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 18:
              if (instance.Value == null)
              {
                instance.Value = LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream);
                continue;
              }
              LinkMicMethod.ContributorList.DeserializeLengthDelimited(stream, instance.Value);
              continue;
            default:
              Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field == 0U)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              ProtocolParser.SkipKey(stream, key);
              continue;
          }
        }
        if (stream.Position == position)
          return instance;
        throw new ProtocolBufferException("Read past max limit");
      }

      /// <summary>
      /// Key is always written. Value is written only when it is non-null, so here, unlike User in
      /// ContributorList, a missing value is allowed. Key 3 with no Value gives just the bytes 8,
      /// 3.
      /// </summary>
      public static void Serialize(Stream stream, LinkMicMethod.MapContributorList instance)
      {
        MemoryStream memoryStream = ProtocolParser.Stack.Pop();
        stream.WriteByte((byte) 8);
        ProtocolParser.WriteUInt64(stream, (ulong) instance.Key);
        if (instance.Value != null)
        {
          // 18 is the key for field 2 with wire type 2. The ContributorList is built in the
          // cleared scratch buffer so its length can be written first.
          stream.WriteByte((byte) 18);
          memoryStream.SetLength(0L);
          LinkMicMethod.ContributorList.Serialize(memoryStream, instance.Value);
          ProtocolParser.WriteUInt32(stream, (uint) memoryStream.Length);
          memoryStream.WriteTo(stream);
        }
        // Returns the scratch buffer to ProtocolParser.Stack.
        ProtocolParser.Stack.Push(memoryStream);
      }

      /// <summary>
      /// Fresh stream per call; the array holds only the serialized entry.
      /// </summary>
      public static byte[] SerializeToBytes(LinkMicMethod.MapContributorList instance)
      {
        using (MemoryStream memoryStream = new MemoryStream())
        {
          LinkMicMethod.MapContributorList.Serialize(memoryStream, instance);
          return memoryStream.ToArray();
        }
      }

      /// <summary>
      /// Writes the varint byte count and then the body, the framing LinkMicMethod.Serialize also
      /// uses for each contributor entry.
      /// </summary>
      public static void SerializeLengthDelimited(Stream stream, LinkMicMethod.MapContributorList instance)
      {
        byte[] bytes = LinkMicMethod.MapContributorList.SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
        stream.Write(bytes, 0, bytes.Length);
      }
    }
  }
}
