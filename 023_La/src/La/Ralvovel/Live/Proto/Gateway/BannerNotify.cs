/*
 * Reads and writes a banner notification as a Protocol Buffers message, using hand-written
 * switches over the SilentOrbit ProtocolParser helpers. The static Deserialize overloads either
 * build a new instance or fill a given one. The stream and byte-array forms read to the end of
 * input, while the length-delimited and fixed-length forms stop at a computed byte limit. User,
 * Anchor and OfficialRoom are nested User messages and Params is a repeated MapEntry message, each
 * read through the nested type's own length-delimited reader. Serialize writes fields in ascending
 * field order, buffering each nested message in a pooled MemoryStream taken from
 * ProtocolParser.Stack so that its length can be written before its bytes.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.IO;
  using global::SilentOrbit.ProtocolBuffers;
  /// <summary>
  /// Properties map to protobuf field numbers 1 to 12 in declaration order, and each key byte
  /// matched below is (field number &lt;&lt; 3) | wire type.
  /// </summary>
  public class BannerNotify
  {
    /// <summary>
    /// Field 1, varint. A negative value still round-trips: the (ulong) cast on write sign-extends
    /// it to a ten-byte varint, and the (int) cast on read keeps the low 32 bits, so -1 comes back
    /// as -1.
    /// </summary>
    public int Owid {get; set;}
    /// <summary>
    /// Field 2, a required nested message; Serialize throws if it is null.
    /// </summary>
    public La.Ralvovel.Live.Proto.Gateway.User User {get; set;}
    /// <summary>
    /// Field 3, also required when serializing.
    /// </summary>
    public La.Ralvovel.Live.Proto.Gateway.User Anchor {get; set;}
    public int TemplateId {get; set;}
    public int Gid {get; set;}
    public int AttrId {get; set;}
    public int GiftCount {get; set;}
    /// <summary>
    /// Field 8, optional; a null value is left out of the output.
    /// </summary>
    public string Txt {get; set;}
    /// <summary>
    /// Field 9, an optional nested message that is left out when null.
    /// </summary>
    public La.Ralvovel.Live.Proto.Gateway.User OfficialRoom {get; set;}
    public int Landscape {get; set;}
    public int LuckyMulti {get; set;}
    /// <summary>
    /// Field 12, repeated; each entry is written as its own field-12 record, and the readers append
    /// to this list.
    /// </summary>
    public List<La.Ralvovel.Live.Proto.Gateway.MapEntry> Params {get; set;}
    
    /// <summary>
    /// Reads a whole message up to the end of the stream into a new instance, following the field
    /// rules of the two-argument overload.
    /// </summary>
    public static BannerNotify Deserialize(Stream stream)
    {
      var instance = new BannerNotify();
      Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads a varint length prefix, then exactly that many bytes, into a new instance.
    /// </summary>
    public static BannerNotify DeserializeLengthDelimited(Stream stream)
    {
      var instance = new BannerNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads exactly length bytes into a new instance; no prefix is read.
    /// </summary>
    public static BannerNotify DeserializeLength(Stream stream, int length)
    {
      var instance = new BannerNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    /// <summary>
    /// The whole array is treated as one unprefixed message.
    /// </summary>
    public static BannerNotify Deserialize(byte[] buffer)
    {
      var instance = new BannerNotify();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Merges into an existing instance: scalars are overwritten, nested messages are filled in
    /// place and Params entries are appended.
    /// </summary>
    public static BannerNotify Deserialize(byte[] buffer, BannerNotify instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads keys until ReadByte returns -1, so the message must be the last thing in the stream;
    /// reaching the end between fields is normal termination, not an error.
    /// </summary>
    public static BannerNotify Deserialize(Stream stream, BannerNotify instance)
    {
      // The list is created up front so case 98 can add to it without a null check; an existing
      // list is kept, so a reused instance accumulates entries.
      if (instance.Params == null)
        instance.Params = new List<La.Ralvovel.Live.Proto.Gateway.MapEntry>();
      while (true)
      {
        // Every known field number here is below 16, so its key fits in one varint byte and can be
        // matched directly; longer keys fall to the default branch.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break; // stream ended
        switch (keyByte)
        {
          // Key 8 is field 1 with wire type 0. For example, Owid 300 arrives as 0x08 0xAC 0x02.
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 18 is field 2 with wire type 2. An existing User is filled in place rather than
          // replaced, so repeated occurrences merge.
          case 18:
           if (instance.User == null) instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 26:
           if (instance.Anchor == null) instance.Anchor = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.Anchor);
            continue;
          case 32:
            instance.TemplateId = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.GiftCount = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 66 is field 8 with wire type 2, decoded as a string; a later occurrence replaces
          // an earlier one.
          case 66:
            instance.Txt = ProtocolParser.ReadString(stream);
            continue;
          case 74:
           if (instance.OfficialRoom == null) instance.OfficialRoom = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.OfficialRoom);
            continue;
          case 80:
            instance.Landscape = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 88:
            instance.LuckyMulti = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 98 is field 12 with wire type 2; each occurrence adds one MapEntry, keeping the
          // order they appear on the wire.
          case 98:
          
            instance.Params.Add(La.Ralvovel.Live.Proto.Gateway.MapEntry.DeserializeLengthDelimited(stream));
            continue;
          // ReadKey finishes decoding a multi-byte key from this first byte. Field 0 is rejected
          // as malformed, and any other unmatched field is skipped according to its wire type.
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }
    
    /// <summary>
    /// Field handling matches Deserialize, but reading is bounded by a varint length prefix instead
    /// of the end of the stream, so the stream must support Position.
    /// </summary>
    public static BannerNotify DeserializeLengthDelimited(Stream stream, BannerNotify instance)
    {
      if (instance.Params == null)
        instance.Params = new List<La.Ralvovel.Live.Proto.Gateway.MapEntry>();
      // Example: if reading the prefix 5 leaves the stream at position 11, the limit is 16, and
      // fields are read from bytes 11 through 15.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // Running out of input inside the declared length is an error here, unlike in the
        // unbounded reader.
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
           if (instance.User == null) instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 26:
           if (instance.Anchor == null) instance.Anchor = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.Anchor);
            continue;
          case 32:
            instance.TemplateId = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.GiftCount = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 66:
            instance.Txt = ProtocolParser.ReadString(stream);
            continue;
          case 74:
           if (instance.OfficialRoom == null) instance.OfficialRoom = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.OfficialRoom);
            continue;
          case 80:
            instance.Landscape = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 88:
            instance.LuckyMulti = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 98:
          
            instance.Params.Add(La.Ralvovel.Live.Proto.Gateway.MapEntry.DeserializeLengthDelimited(stream));
            continue;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      // A value that runs across the limit leaves Position beyond it, and that is reported instead
      // of returned silently.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    /// <summary>
    /// Works like DeserializeLengthDelimited, but the byte count comes from the caller and no
    /// prefix is read.
    /// </summary>
    public static BannerNotify DeserializeLength(Stream stream, int length, BannerNotify instance)
    {
      if (instance.Params == null)
        instance.Params = new List<La.Ralvovel.Live.Proto.Gateway.MapEntry>();
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
           if (instance.User == null) instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
            continue;
          case 26:
           if (instance.Anchor == null) instance.Anchor = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.Anchor);
            continue;
          case 32:
            instance.TemplateId = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.GiftCount = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 66:
            instance.Txt = ProtocolParser.ReadString(stream);
            continue;
          case 74:
           if (instance.OfficialRoom == null) instance.OfficialRoom = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
           else La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.OfficialRoom);
            continue;
          case 80:
            instance.Landscape = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 88:
            instance.LuckyMulti = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 98:
          
            instance.Params.Add(La.Ralvovel.Live.Proto.Gateway.MapEntry.DeserializeLengthDelimited(stream));
            continue;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    /// <summary>
    /// Fields 1, 4 to 7, 10 and 11 are written even when zero. Txt, OfficialRoom and Params are
    /// written only when non-null. User and Anchor must be non-null, or a ProtocolBufferException
    /// is thrown.
    /// </summary>
    public static void Serialize(Stream stream, BannerNotify instance)
    {
      // One pooled buffer serves every nested message in turn and is pushed back after the last
      // field.
      var msField8 = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      if (instance.User == null)
        throw new ProtocolBufferException("User is required by the proto specification.");
      stream.WriteByte(18);
      // Truncating the buffer before each use discards the previous nested message's bytes, so the
      // length written next covers only this one.
      msField8.SetLength(0);
      La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField8, instance.User);
      // Wire type 2 needs the byte count before the content, and that count is only known after
      // serializing into the buffer.
      uint tmpLen8 = (uint)msField8.Length;
      ProtocolParser.WriteUInt32(stream, tmpLen8);
      msField8.WriteTo(stream);
      if (instance.Anchor == null)
        throw new ProtocolBufferException("Anchor is required by the proto specification.");
      stream.WriteByte(26);
      msField8.SetLength(0);
      La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField8, instance.Anchor);
      uint tmpLen10 = (uint)msField8.Length;
      ProtocolParser.WriteUInt32(stream, tmpLen10);
      msField8.WriteTo(stream);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.TemplateId);
      stream.WriteByte(40);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Gid);
      stream.WriteByte(48);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.AttrId);
      stream.WriteByte(56);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.GiftCount);
      // Only null is skipped; an empty string is still written as key 66 followed by a zero
      // length.
      if (instance.Txt != null)
      {
        stream.WriteByte(66);
        ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Txt));
      }
      if (instance.OfficialRoom != null)
      {
        stream.WriteByte(74);
        msField8.SetLength(0);
        La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField8, instance.OfficialRoom);
        uint tmpLen17 = (uint)msField8.Length;
        ProtocolParser.WriteUInt32(stream, tmpLen17);
        msField8.WriteTo(stream);
      }
      stream.WriteByte(80);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Landscape);
      stream.WriteByte(88);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.LuckyMulti);
      if (instance.Params != null)
      {
        foreach (var instanceParam in instance.Params)
        {        stream.WriteByte(98);
          msField8.SetLength(0);
          La.Ralvovel.Live.Proto.Gateway.MapEntry.Serialize(msField8, instanceParam);
          uint tmpLen21 = (uint)msField8.Length;
          ProtocolParser.WriteUInt32(stream, tmpLen21);
          msField8.WriteTo(stream);
        }
      }
      
      ProtocolParser.Stack.Push(msField8);
    }
    
    /// <summary>
    /// Returns the encoded message without any length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(BannerNotify instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Encodes into a temporary array first so its length can be written as a varint ahead of the
    /// bytes, the framing that DeserializeLengthDelimited reads.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, BannerNotify instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
