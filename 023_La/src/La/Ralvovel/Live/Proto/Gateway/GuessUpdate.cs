/*
 * Converts a message holding an integer, a list of GuessSubject messages and a second integer to
 * and from protocol-buffer wire format. Decoding makes sure Subjects is non-null and then reads
 * keys. Fields 1 and 3 are varints, and each field 2 occurrence hands the stream to
 * GuessSubject.DeserializeLengthDelimited, which reads one prefixed subject along with its
 * GuessItem entries. Serialize mirrors that nesting by writing each subject into a pooled
 * MemoryStream to learn its length, so the whole tree goes out in one pass with a length before
 * every nested message.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
  public class GuessUpdate
  {
    #region Property
    /// <summary>
    /// Owid is field 1, Subjects is field 2 (each element a length-delimited nested message), and
    /// NowTime is field 3.
    /// </summary>
    public int Owid { get; set; }
    public List<GuessSubject> Subjects {get;set;}
    public int NowTime { get; set; }
    #endregion

    #region Serialize
    public static GuessUpdate Deserialize(System.IO.Stream stream)
    {
      GuessUpdate instance = new GuessUpdate();
      Deserialize(stream, instance);
      return instance;
    }

    public static GuessUpdate DeserializeLengthDelimited(System.IO.Stream stream)
    {
      GuessUpdate instance = new GuessUpdate();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static GuessUpdate DeserializeLength(System.IO.Stream stream, int length)
    {
      GuessUpdate instance = new GuessUpdate();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static GuessUpdate Deserialize(byte[] buffer)
    {
      GuessUpdate instance = new GuessUpdate();
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merging appends decoded subjects to any already in the list and overwrites Owid and NowTime
    /// only when they are present.
    /// </summary>
    public static GuessUpdate Deserialize(byte[] buffer, GuessUpdate instance)
    {
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads to end of stream, so the stream or buffer must hold exactly this one GuessUpdate.
    /// </summary>
    public static GuessUpdate Deserialize(System.IO.Stream stream, GuessUpdate instance)
    {
      if(instance.Subjects==null)
        instance.Subjects = new List<GuessSubject>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            // Each key 18 appends a new subject; the subject's own length prefix stops its read,
            // so subject fields cannot take in the NowTime that follows.
            instance.Subjects.Add(GuessSubject.DeserializeLengthDelimited(stream));
            continue;
          case 24:
            // Truncated to 32 bits like the other integers: a varint holding 4294967297 gives 1.
            instance.NowTime = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Other keys, including multi-byte keys for field numbers above 15, are decoded and
            // skipped.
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

    public static GuessUpdate DeserializeLengthDelimited(System.IO.Stream stream, GuessUpdate instance)
    {
      if(instance.Subjects==null)
        instance.Subjects = new List<GuessSubject>();
      // The limit is the prefix value plus the position after the prefix, and it spans every
      // nested subject and item.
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
            instance.Owid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Subjects.Add(GuessSubject.DeserializeLengthDelimited(stream));
            continue;
          case 24:
            instance.NowTime = (int) ProtocolParser.ReadUInt64(stream);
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
      // A subject that ends past this outer limit is caught here, after the loop, because the loop
      // only tests Position at the top of each pass.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static GuessUpdate DeserializeLength(System.IO.Stream stream, int length, GuessUpdate instance)
    {
      if(instance.Subjects==null)
        instance.Subjects = new List<GuessSubject>();
      // A negative length puts the limit before Position, so nothing is read and the check after
      // the loop throws.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Subjects.Add(GuessSubject.DeserializeLengthDelimited(stream));
            continue;
          case 24:
            instance.NowTime = (int) ProtocolParser.ReadUInt64(stream);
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
    public static void Serialize(System.IO.Stream stream, GuessUpdate instance)
    {var msField0 = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Owid);
      // Subjects sit between Owid and NowTime so that fields go out in number order; a null list
      // writes no field 2 at all, while NowTime is still written.
      if(instance.Subjects!=null)
      {
        foreach (var structEntry in instance.Subjects)
        {
          stream.WriteByte(18);
          // Clearing before each subject reuses one buffer, and GuessSubject.Serialize pops a
          // separate buffer for its own items because this call keeps msField0 until its final
          // Push.
          msField0.SetLength(0);
          // A subject with a null Title throws out of this call after Owid and the 18 key byte
          // have already been written to stream.
          GuessSubject.Serialize(msField0, structEntry);
          uint msLength0 = (uint)msField0.Length;
          // The subject's length is written as a varint between the 18 key and its bytes, which is
          // what GuessSubject.DeserializeLengthDelimited reads first.
          ProtocolParser.WriteUInt32(stream, msLength0);
          msField0.WriteTo(stream);
        }
      }
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.NowTime);
      ProtocolParser.Stack.Push(msField0);}
    public static byte[] SerializeToBytes(GuessUpdate instance)
    {
      using(var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, GuessUpdate instance)
    {
      // Building the array first gives the full length, nested subject and item prefixes included,
      // for the leading uint32 varint.
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion
  }
}
