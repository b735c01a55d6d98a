/*
 * Maps a message made of integers, strings and a repeated nested message to and from
 * protocol-buffer wire format. Fields 1, 3 and 5 are varint integers, 2 and 4 are UTF-8 strings,
 * and 6 is a repeated GuessItem, each occurrence read by GuessItem.DeserializeLengthDelimited.
 * Each of the three decode loops first makes sure Items exists and then appends to it. Serialize
 * writes the fields in number order, requires Title, and leaves out Reason or Items when they are
 * null. It writes each item into a pooled MemoryStream so the item's length can go before it.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;
using System.Text;

namespace La.Ralvovel.Live.Proto.Gateway
{
  public class GuessSubject
  {
    #region Property
    public int GuessID { get; set; }
    public string Title {get;set;}
    public int Status { get; set; }
    public string Reason {get;set;}
    public int EndTime { get; set; }
    /// <summary>
    /// Items is null on a new instance until a decode call or the caller sets it, and Serialize
    /// treats null as no items.
    /// </summary>
    public List<GuessItem> Items {get;set;}
    #endregion

    #region Serialize
    public static GuessSubject Deserialize(System.IO.Stream stream)
    {
      GuessSubject instance = new GuessSubject();
      Deserialize(stream, instance);
      return instance;
    }

    public static GuessSubject DeserializeLengthDelimited(System.IO.Stream stream)
    {
      GuessSubject instance = new GuessSubject();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static GuessSubject DeserializeLength(System.IO.Stream stream, int length)
    {
      GuessSubject instance = new GuessSubject();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static GuessSubject Deserialize(byte[] buffer)
    {
      GuessSubject instance = new GuessSubject();
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merging appends to the existing Items, so decoding the same buffer twice into one instance
    /// doubles the list.
    /// </summary>
    public static GuessSubject Deserialize(byte[] buffer, GuessSubject instance)
    {
      using(var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static GuessSubject Deserialize(System.IO.Stream stream, GuessSubject instance)
    {
      // Creating the list here means any decoded instance has a non-null Items, even when the
      // stream holds no field 6.
      if(instance.Items==null)
        instance.Items = new List<GuessItem>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            instance.GuessID = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          // 18 is field 2 with wire type 2, a length-delimited value, and ReadString reads that
          // length and decodes the bytes as UTF-8; when the field is absent Title stays null,
          // because reading does not enforce the requirement that Serialize does.
          case 18:
            instance.Title = ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.Status = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          // 34 is field 4, also length-delimited; Reason stays null unless present.
          case 34:
            instance.Reason = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.EndTime = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          // 50 is length-delimited field 6; each occurrence adds one GuessItem, its own prefix
          // bounds how far it reads, and items keep their stream order.
          case 50:
            instance.Items.Add(GuessItem.DeserializeLengthDelimited(stream));
            continue;
          default:
            // Unknown or unexpected keys are decoded fully and skipped, which includes any
            // length-delimited payload they carry.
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

    public static GuessSubject DeserializeLengthDelimited(System.IO.Stream stream, GuessSubject instance)
    {
      if(instance.Items==null)
        instance.Items = new List<GuessItem>();
      // The limit covers the whole subject, nested items included; each item's own prefix only
      // bounds the read inside that limit.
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
            instance.GuessID = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Title = ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.Status = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 34:
            instance.Reason = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.EndTime = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 50:
            instance.Items.Add(GuessItem.DeserializeLengthDelimited(stream));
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
      // An item or string that ends past the subject's limit is detected here after the loop, not
      // while it is being read.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static GuessSubject DeserializeLength(System.IO.Stream stream, int length, GuessSubject instance)
    {
      if(instance.Items==null)
        instance.Items = new List<GuessItem>();
      // The caller-given length bounds only this message; nested items still carry their own
      // prefixes within it.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.GuessID = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Title = ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.Status = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 34:
            instance.Reason = ProtocolParser.ReadString(stream);
            continue;
          case 40:
            instance.EndTime = (int) ProtocolParser.ReadUInt64(stream);
            continue;
          case 50:
            instance.Items.Add(GuessItem.DeserializeLengthDelimited(stream));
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
    /// Output goes in field order 1 through 6; when Title is null the exception comes after field 1
    /// is already on the stream, so a caller writing directly to a shared stream is left with part
    /// of a record, while SerializeToBytes just drops its buffer.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, GuessSubject instance)
    {var msField0 = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.GuessID);
      if (instance.Title == null)
        throw new ProtocolBufferException("Title is required by the proto specification.");
      stream.WriteByte(18);
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Title));
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.Status);
      // Reason is optional: null means the field is left out, and a reader then keeps its Reason
      // null, or whatever a merged instance already held.
      if (instance.Reason != null)
      {
        stream.WriteByte(34);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Reason));
      }
      stream.WriteByte(40);
      ProtocolParser.WriteUInt64(stream, (ulong) instance.EndTime);
      if(instance.Items!=null)
      {
        foreach (var structEntry in instance.Items)
        {
          stream.WriteByte(50);
          // The popped buffer is emptied before each item so that one MemoryStream serves every
          // entry; the item's length is known only after GuessItem.Serialize has written into it.
          msField0.SetLength(0);
          GuessItem.Serialize(msField0, structEntry);
          uint msLength0 = (uint)msField0.Length;
          // The length goes out as a varint right after key byte 50, and then WriteTo copies the
          // item's bytes, giving the key, length, payload layout that the decode loops expect.
          ProtocolParser.WriteUInt32(stream, msLength0);
          msField0.WriteTo(stream);
        }
      }
      // The buffer goes back on the shared stack only after the last item is written.
      ProtocolParser.Stack.Push(msField0);}
    public static byte[] SerializeToBytes(GuessSubject instance)
    {
      using(var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    public static void SerializeLengthDelimited(System.IO.Stream stream, GuessSubject instance)
    {
      // Serializing to an array first gives the total length for the prefix, nested item prefixes
      // included.
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion
  }
}
