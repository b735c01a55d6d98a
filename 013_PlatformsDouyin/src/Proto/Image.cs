/*
 * Converts an image record between objects and the protocol buffer wire format: AvgColor, Uri and
 * UrlList are strings in fields 5, 2 and 1, and Height and Width are varints in fields 3 and 4.
 * Every Deserialize overload creates or fills an instance and runs one of three loops. The loops
 * differ only in where they stop: at end of stream, at a length prefix read from the stream, or at
 * a caller-given length. Serialize writes the fields straight to the target stream, and
 * SerializeToBytes and SerializeLengthDelimited wrap it to produce a byte array or a
 * length-prefixed copy that DeserializeLengthDelimited reads back.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace Platforms.Douyin.Proto
{
  public class Image
  {
    public string AvgColor { get; set; }

    public long Height { get; set; }

    public string Uri { get; set; }

    /// <summary>
    /// Repeated field: each occurrence on the wire adds one entry, so the readers create the list
    /// when it is null and append to it rather than replace it.
    /// </summary>
    public System.Collections.Generic.List<string> UrlList { get; set; }

    public long Width { get; set; }
    /// <summary>
    /// Reads until the stream ends, so the stream must hold this message and nothing after it.
    /// </summary>
    public static Image Deserialize(System.IO.Stream stream)
    {
      var instance = new Image();
      Image.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a length prefix before the message body; the two-argument overload does the work.
    /// </summary>
    public static Image DeserializeLengthDelimited(System.IO.Stream stream)
    {
      var instance = new Image();
      Image.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes from the current position, so the stream must support Position.
    /// </summary>
    public static Image DeserializeLength(System.IO.Stream stream, int length)
    {
      var instance = new Image();
      Image.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static Image Deserialize(byte[] buffer)
    {
      var instance = new Image();
      using(var ms = new System.IO.MemoryStream(buffer))
        Image.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the given instance, so fields absent from buffer keep their current values and UrlList
    /// entries are appended to any already there.
    /// </summary>
    public static Image Deserialize(byte[] buffer, Image instance)
    {
      using(var ms = new System.IO.MemoryStream(buffer)) {
        Image.Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// A string or scalar field that appears more than once takes the last value seen, while
    /// UrlList collects every occurrence.
    /// </summary>
    public static Image Deserialize(System.IO.Stream stream, Image instance)
    {
      if(instance.UrlList == null)
        instance.UrlList = new System.Collections.Generic.List<string>();
      while (true)
      {
        // End of stream is the only end marker here, so a clean EOF between fields returns the
        // instance normally.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;

        // Each case matches a whole one-byte key, (field number << 3) | wire type; for example 42
        // = 5 << 3 | 2 is field 5 length-delimited, and 24 = 3 << 3 | 0 is field 3 varint.
        switch(keyByte)
        {
        
          case 42:
            instance.AvgColor = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 24:
            // The value is read unsigned and cast back, so a Height of -1, written as ulong
            // 18446744073709551615, comes back as -1.
            instance.Height = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Uri = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 10:
            instance.UrlList.Add(global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
          case 32:
            instance.Width = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Any other key, including multi-byte keys for field numbers above 15, is decoded in
            // full and its value skipped by wire type, so unknown fields do not stop parsing.
            var key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 cannot occur in valid data and means the reader is out of step with
            // the bytes.
            if(key.Field == 0)
              throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    public static Image DeserializeLengthDelimited(System.IO.Stream stream, Image instance)
    {
      if(instance.UrlList == null)
        instance.UrlList = new System.Collections.Generic.List<string>();
      // The limit is the prefix value plus the position after the prefix; a prefix of 12 that ends
      // at position 3 gives a limit of 15.
      long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // Unlike the unbounded loop, EOF before the limit means truncated input and is an error.
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch(keyByte)
        {
        
          case 42:
            instance.AvgColor = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.Height = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Uri = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 10:
            instance.UrlList.Add(global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
          case 32:
            instance.Width = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            var key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if(key.Field == 0)
              throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      // A field whose value ran beyond the limit leaves Position past it, and this reports it
      // instead of accepting bytes that belong to what follows.
      if(stream.Position != limit)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    public static Image DeserializeLength(System.IO.Stream stream, int length, Image instance)
    {
      if(instance.UrlList == null)
        instance.UrlList = new System.Collections.Generic.List<string>();
      // The same bounded loop as the length-delimited form, but the length comes from the caller,
      // so no prefix is consumed.
      long limit = stream.Position + length;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch(keyByte)
        {
        
          case 42:
            instance.AvgColor = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.Height = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Uri = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 10:
            instance.UrlList.Add(global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
          case 32:
            instance.Width = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            var key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if(key.Field == 0)
              throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      if(stream.Position != limit)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    /// <summary>
    /// Writes the fields in the order 5, 3, 2, 1, 4; the readers match keys in any order, so they
    /// accept it.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, Image instance)
    {
      
      var ms = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // AvgColor and Uri are required: a null value throws partway through, after bytes of earlier
      // fields are already in the stream.
      if (instance.AvgColor == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AvgColor is required by the proto specification.");
      stream.WriteByte((byte)42);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.AvgColor));
      stream.WriteByte((byte)24);
      // The cast to ulong keeps the bits, which matches the cast back to long in the readers.
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Height);
      if (instance.Uri == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Uri is required by the proto specification.");
      stream.WriteByte((byte)18);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Uri));
      // A null UrlList writes no field 1 at all, which reads back as an empty list.
      if(instance.UrlList != null)
      {
        foreach(var item in instance.UrlList)
        {
          stream.WriteByte((byte)10);
          global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(item));
        }
      }
      stream.WriteByte((byte)32);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Width);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
    }
    
    /// <summary>
    /// Serializes into a fresh memory stream and returns its contents as a new array.
    /// </summary>
    public static byte[] SerializeToBytes(Image instance)
    {
      using(var ms = new System.IO.MemoryStream())
      {
        Image.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// The body is built first because its size must be known before the prefix is written;
    /// DeserializeLengthDelimited reads this back with ReadUInt32.
    /// </summary>
    public static void SerializeLengthDelimited(System.IO.Stream stream, Image instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
