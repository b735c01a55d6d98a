/*
 * Encodes and decodes a two-field integer message in protocol-buffer wire format through
 * ProtocolParser. The Deserialize family reads to end of stream, reads a length-prefixed span, or
 * reads a length the caller gives, and fills an instance field by field in every case. Serialize
 * writes field 1 and then field 2 as varints, and the two wrapper methods turn that into a byte
 * array or a length-prefixed record.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
  public class ChangeList
  {
    #region Property
    /// <summary>
    /// UserPropId is field 1 (key byte 8) and PropNum is field 2 (key byte 16); both are varints.
    /// </summary>
    public int UserPropId { get; set; }
    public int PropNum { get; set; }
    #endregion

    #region Serialize
    public static ChangeList Deserialize(System.IO.Stream stream)
    {
      ChangeList instance = new ChangeList();
      Deserialize(stream, instance);
      return instance;
    }

    public static ChangeList DeserializeLengthDelimited(System.IO.Stream stream)
    {
      ChangeList instance = new ChangeList();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static ChangeList DeserializeLength(System.IO.Stream stream, int length)
    {
      ChangeList instance = new ChangeList();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static ChangeList Deserialize(byte[] buffer)
    {
      ChangeList instance = new ChangeList();
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into the given instance, so a field missing from the buffer keeps its earlier value.
    /// </summary>
    public static ChangeList Deserialize(byte[] buffer, ChangeList instance)
    {
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// With no length limit the loop stops only at end of stream; if a key appears twice, the later
    /// value overwrites the earlier one.
    /// </summary>
    public static ChangeList Deserialize(System.IO.Stream stream, ChangeList instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            // The varint is truncated to 32 bits, so any value above the int range wraps, and
            // negative ints survive only because Serialize sign-extends them.
            instance.UserPropId = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.PropNum = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Keys other than the two single-byte ones are fully decoded and skipped; only field
            // number 0 aborts the read.
            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }
      return instance;
    }

    public static ChangeList DeserializeLengthDelimited(System.IO.Stream stream, ChangeList instance)
    {
      // The absolute end is the prefix value plus the position after the prefix; for the bytes 04
      // 08 05 10 02 read from offset 0, the limit is 5.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.UserPropId = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.PropNum = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }
      // Reaching the limit exactly is required, so a field that straddles the boundary throws
      // instead of reading into the next record.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static ChangeList DeserializeLength(System.IO.Stream stream, int length, ChangeList instance)
    {
      // The length is taken as given: a negative length puts the limit before Position, the loop
      // reads nothing, and the check after it throws.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.UserPropId = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.PropNum = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                continue;
            }
        }
      }
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    /// <summary>
    /// Both fields are always written; UserPropId 5 and PropNum 2 give the bytes 08 05 10 02.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, ChangeList instance)
    {var msField0 = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.UserPropId);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.PropNum);
      ProtocolParser.Stack.Push(msField0);}
    public static byte[] SerializeToBytes(ChangeList instance)
    {
      using(var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, ChangeList instance)
    {
      // For that example the output is 04 08 05 10 02: a one-byte length prefix, then the four
      // message bytes.
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion
  }
}
