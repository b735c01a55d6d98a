/*
 * Converts a six-integer message to and from the protocol-buffer wire format, using SilentOrbit's
 * ProtocolParser for varints and keys. Each Deserialize overload either creates an instance or
 * takes one, then runs one of three field loops: read to end of stream, read a length-prefixed
 * span, or read a length the caller gives. Serialize writes fields 1 to 6 in order as varints.
 * SerializeToBytes and SerializeLengthDelimited build on Serialize, and the latter writes the byte
 * count first so DeserializeLengthDelimited can find where the message ends.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
  public class BagNotify
  {
    #region Property
    /// <summary>
    /// Each property maps to one field number in declaration order (Uid 1, Action 2, Pid 3, Num 4,
    /// Expire 5, ExpireNum 6), and that number is built into the key bytes tested below.
    /// </summary>
    public int Uid { get; set; }
    public int Action { get; set; }
    public int Pid { get; set; }
    public int Num { get; set; }
    public int Expire { get; set; }
    public int ExpireNum { get; set; }
    #endregion

    #region Serialize
    public static BagNotify Deserialize(System.IO.Stream stream)
    {
      BagNotify instance = new BagNotify();
      Deserialize(stream, instance);
      return instance;
    }

    public static BagNotify DeserializeLengthDelimited(System.IO.Stream stream)
    {
      BagNotify instance = new BagNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static BagNotify DeserializeLength(System.IO.Stream stream, int length)
    {
      BagNotify instance = new BagNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static BagNotify Deserialize(byte[] buffer)
    {
      BagNotify instance = new BagNotify();
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills an existing instance: fields found in the buffer overwrite its values, and fields that
    /// are absent keep whatever it held before.
    /// </summary>
    public static BagNotify Deserialize(byte[] buffer, BagNotify instance)
    {
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// The loop ends only when ReadByte reports end of stream, so everything left in the stream is
    /// read as this one message; a message embedded among other data needs a length-bounded
    /// overload.
    /// </summary>
    public static BagNotify Deserialize(System.IO.Stream stream, BagNotify instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // A key byte is field number times 8 plus wire type, so 8 is field 1 with wire type 0
          // (varint), and 16, 24, 32, 40 and 48 are fields 2 to 6 the same way; matching these
          // single bytes skips decoding the key.
          case 8:
            // The 64-bit varint is cut to its low 32 bits: 4294967297 reads as 1, and the ten-byte
            // encoding of (ulong)-1 reads back as -1.
            instance.Uid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Action = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Pid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.Num = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Expire = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.ExpireNum = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Any other key, including a known field sent with an unexpected wire type, is decoded
            // as a full, possibly multi-byte key and then skipped, so unknown fields do not stop
            // the read.
            Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
            switch (key.Field)
            {
              // Field number 0 cannot appear in valid data, so it means the stream is misaligned
              // or corrupt.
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

    public static BagNotify DeserializeLengthDelimited(System.IO.Stream stream, BagNotify instance)
    {
      // The uint32 prefix plus the position just after it gives the absolute end offset, which
      // needs a stream that reports Position.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // Here end of stream before the limit is an error, because the prefix promised more bytes.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Uid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Action = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Pid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.Num = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Expire = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.ExpireNum = (int) ProtocolParser.ReadUInt64(stream);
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
      // A field whose bytes run past the limit leaves Position beyond it; this check rejects that
      // instead of accepting bytes that belong to whatever follows.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static BagNotify DeserializeLength(System.IO.Stream stream, int length, BagNotify instance)
    {
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Uid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.Action = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.Pid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.Num = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 40:
            instance.Expire = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.ExpireNum = (int) ProtocolParser.ReadUInt64(stream);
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
    /// Every field is written even when zero, so an all-zero instance still takes 12 bytes: six key
    /// bytes and six one-byte zero varints.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, BagNotify instance)
    {var msField0 = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      // Casting a negative int to ulong sign-extends it, so -1 becomes 0xFFFFFFFFFFFFFFFF and
      // takes ten varint bytes.
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Uid);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Action);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Pid);
      stream.WriteByte(32);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Num);
      stream.WriteByte(40);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Expire);
      stream.WriteByte(48);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.ExpireNum);
      ProtocolParser.Stack.Push(msField0);}
    public static byte[] SerializeToBytes(BagNotify instance)
    {
      using(var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, BagNotify instance)
    {
      // The message is built in memory first because its length has to be written before it; the
      // all-zero instance gives a prefix of 12 followed by its 12 bytes.
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion
  }
}
