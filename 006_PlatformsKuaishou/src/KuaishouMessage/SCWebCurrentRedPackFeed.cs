/*
 * Converts a message holding a list of WebRedPackInfo entries to and from the protocol buffers
 * wire format. The Deserialize overloads differ only in where the message ends: at end of stream,
 * after a length prefix read first, or after a byte count the caller gives. Each reading loop
 * stores field 1 entries in RedPack and skips every other field. Serialize writes each entry
 * through a scratch MemoryStream borrowed from ProtocolParser.Stack, and the byte-array and
 * length-prefixed writers build on it.
 */
#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

using System.Collections.Generic;

namespace Platforms.Kuaishou.KuaishouMessage {

  public class SCWebCurrentRedPackFeed
  {
      /// <summary>
      /// Field 1 entries in the order read; reading into an instance whose list is already set
      /// appends to that list instead of replacing it.
      /// </summary>
      public List<WebRedPackInfo> RedPack { get; set; }

      public static SCWebCurrentRedPackFeed Deserialize(System.IO.Stream stream)
    {
      SCWebCurrentRedPackFeed instance = new SCWebCurrentRedPackFeed();
      Deserialize(stream, instance);
      return instance;
    }
		
    public static SCWebCurrentRedPackFeed DeserializeLengthDelimited(System.IO.Stream stream)
    {
      SCWebCurrentRedPackFeed instance = new SCWebCurrentRedPackFeed();
			DeserializeLengthDelimited(stream, instance);
      return instance;
    }
		
    public static SCWebCurrentRedPackFeed DeserializeLength(System.IO.Stream stream, int length)
    {
      SCWebCurrentRedPackFeed instance = new SCWebCurrentRedPackFeed();
			DeserializeLength(stream, length, instance);
      return instance;
    }
		
    public static SCWebCurrentRedPackFeed Deserialize(byte[] buffer)
    {
      SCWebCurrentRedPackFeed instance = new SCWebCurrentRedPackFeed();
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
		
    public static SCWebCurrentRedPackFeed Deserialize(byte[] buffer, SCWebCurrentRedPackFeed instance)
    {
      using (var ms = new System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads until ReadByte returns -1, so the stream must hold this message and nothing after it.
    /// </summary>
    public static SCWebCurrentRedPackFeed Deserialize(System.IO.Stream stream, SCWebCurrentRedPackFeed instance)
    {
      if (instance.RedPack == null)
        instance.RedPack = new List<WebRedPackInfo>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }
        switch (keyByte) {
          // Key byte 10 is field 1 with wire type 2 ((1 << 3) | 2), the one-byte form of the
          // RedPack tag, and each entry carries its own length prefix.
          case 10:
            instance.RedPack.Add(WebRedPackInfo.DeserializeLengthDelimited(stream));
            continue;
        }
        // Any other key, including keys longer than one byte, is fully decoded here so it can be
        // checked and then skipped.
        var key = ProtocolParser.ReadKey((byte)keyByte, stream);
        {
          switch (key.Field)
          {
            case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
        ProtocolParser.SkipKey(stream, key);
      }	

      return instance;
    }

    public static SCWebCurrentRedPackFeed DeserializeLengthDelimited(System.IO.Stream stream, SCWebCurrentRedPackFeed instance)
    {
      if (instance.RedPack == null)
        instance.RedPack = new List<WebRedPackInfo>();
      // The prefix counts the bytes after itself, so the end offset is measured from the position
      // once the prefix is read; for example, a prefix of 5 that ends at position 1 gives a limit
      // of 6. The stream must report Position.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position < limit)
        {
          int keyByte = stream.ReadByte();
          if (keyByte != -1)
          {
            switch (keyByte) {
              case 10:
                instance.RedPack.Add(WebRedPackInfo.DeserializeLengthDelimited(stream));
                continue;
            }
            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
            {
              switch (key.Field)
              {
                case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
          }
          throw new System.IO.EndOfStreamException();
        }
        if (stream.Position == limit)
        {
          break;
        }
        // A nested entry or a skipped field ran past the boundary, so the prefix and the contents
        // disagree.
        throw new ProtocolBufferException("Read past max limit");
      }

      return instance;
    }

    public static SCWebCurrentRedPackFeed DeserializeLength(System.IO.Stream stream, int length, SCWebCurrentRedPackFeed instance)
    {
      if (instance.RedPack == null)
        instance.RedPack = new List<WebRedPackInfo>();
      // Works like the length-delimited loop, but the caller gives the byte count and no prefix is
      // read.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position < limit)
        {
          int keyByte = stream.ReadByte();
          if (keyByte != -1)
          {
            switch (keyByte) {
              case 10:
                instance.RedPack.Add(WebRedPackInfo.DeserializeLengthDelimited(stream));
                continue;
            }
            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
            {
              switch (key.Field)
              {
                case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
            }
            ProtocolParser.SkipKey(stream, key);
            continue;
          }
          throw new System.IO.EndOfStreamException();
        }
        if (stream.Position == limit)
        {
          break;
        }
        throw new ProtocolBufferException("Read past max limit");
      }
			
      return instance;
    }
    
    public static void Serialize(System.IO.Stream stream, SCWebCurrentRedPackFeed instance) {
      // Each entry's length must be written before its bytes, so the entry is first serialized
      // into this borrowed buffer to measure it. The buffer goes back on the stack at the end.
      var msField_memoryStream = ProtocolParser.Stack.Pop();
      // A null list writes no bytes, the same as an empty one.
      if (instance.RedPack != null) {
        foreach(var i in instance.RedPack) {
          stream.WriteByte(10);
          // Clears the last entry's bytes so the buffer holds only the current one.
          msField_memoryStream.SetLength(0);
          WebRedPackInfo.Serialize(msField_memoryStream, i);
          var length = (uint) msField_memoryStream.Length;
          ProtocolParser.WriteUInt32(stream, length);
          msField_memoryStream.WriteTo(stream);
        }
      }
      ProtocolParser.Stack.Push(msField_memoryStream);
    }

    public static byte[] SerializeToBytes(SCWebCurrentRedPackFeed instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Builds the whole message in memory first, because its length prefix must come before it.
    /// </summary>
    public static void SerializeLengthDelimited(System.IO.Stream stream, SCWebCurrentRedPackFeed instance)
    {
      byte[] bytes = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
		}
  }
}

#endregion Designer generated code
