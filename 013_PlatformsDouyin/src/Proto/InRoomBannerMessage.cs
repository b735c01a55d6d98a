/*
 * Converts a banner message, made of a nested Common message in field 1 and an Extra string in
 * field 2, between objects and the protocol buffer wire format. The Deserialize overloads create
 * or fill an instance and run one of three loops, which stop at end of stream, at a length prefix
 * read from the stream, or at a caller-given length. In each loop, the nested Common is read
 * through its own length-delimited reader. Serialize needs both fields set and measures Common in
 * a scratch memory stream taken from ProtocolParser.Stack, so it can write Common's length before
 * its bytes. The byte-array and length-prefixed writers wrap Serialize.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace Platforms.Douyin.Proto
{
  public class InRoomBannerMessage
  {
    /// <summary>
    /// Required when writing; read from field 1 as an embedded message.
    /// </summary>
    public Common Common { get; set; }

    public string Extra { get; set; }
    /// <summary>
    /// Reads until end of stream, so the stream must hold only this message.
    /// </summary>
    public static InRoomBannerMessage Deserialize(System.IO.Stream stream)
    {
      var instance = new InRoomBannerMessage();
      InRoomBannerMessage.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a length prefix before the message body.
    /// </summary>
    public static InRoomBannerMessage DeserializeLengthDelimited(System.IO.Stream stream)
    {
      var instance = new InRoomBannerMessage();
      InRoomBannerMessage.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes from the current position.
    /// </summary>
    public static InRoomBannerMessage DeserializeLength(System.IO.Stream stream, int length)
    {
      var instance = new InRoomBannerMessage();
      InRoomBannerMessage.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static InRoomBannerMessage Deserialize(byte[] buffer)
    {
      var instance = new InRoomBannerMessage();
      using(var ms = new System.IO.MemoryStream(buffer))
        InRoomBannerMessage.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills the given instance: fields missing from the buffer keep their values, and data for an
    /// existing Common is merged into it.
    /// </summary>
    public static InRoomBannerMessage Deserialize(byte[] buffer, InRoomBannerMessage instance)
    {
      using(var ms = new System.IO.MemoryStream(buffer)) {
        InRoomBannerMessage.Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// Key 10 is field 1 and key 18 is field 2, both with wire type 2; other keys are skipped.
    /// </summary>
    public static InRoomBannerMessage Deserialize(System.IO.Stream stream, InRoomBannerMessage instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;

        switch(keyByte)
        {
          
          // An embedded message carries its own length, so Common's length-delimited reader takes
          // exactly its bytes; a second field 1 is merged into the Common already read instead of
          // replacing it.
          case 10:
            if (instance.Common == null)
              instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
            else
              Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            continue;
          case 18:
            instance.Extra = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            // Unknown or multi-byte keys are decoded and their values skipped by wire type, so
            // extra fields do not stop parsing.
            var key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 never occurs in valid data and means the reader has lost its place.
            if(key.Field == 0)
              throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    public static InRoomBannerMessage DeserializeLengthDelimited(System.IO.Stream stream, InRoomBannerMessage instance)
    {
      // Limit is the prefix value plus the position after the prefix; a prefix of 40 that ends at
      // position 2 stops the loop at 42.
      long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // EOF inside the limit means truncated input.
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch(keyByte)
        {
          
          case 10:
            if (instance.Common == null)
              instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
            else
              Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            continue;
          case 18:
            instance.Extra = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            var key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            if(key.Field == 0)
              throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }

      // Catches a field that overran the limit, such as a Common whose own length reaches past the
      // end of this message.
      if(stream.Position != limit)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    public static InRoomBannerMessage DeserializeLength(System.IO.Stream stream, int length, InRoomBannerMessage instance)
    {
      // The caller supplies the body length, so no prefix is read.
      long limit = stream.Position + length;
      while(stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if(keyByte == -1)
          throw new System.IO.EndOfStreamException();

        switch(keyByte)
        {
          
          case 10:
            if (instance.Common == null)
              instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
            else
              Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
            continue;
          case 18:
            instance.Extra = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
    /// Writes field 1 and then field 2; a null field throws partway through, after earlier bytes
    /// were already written.
    /// </summary>
    public static void Serialize(System.IO.Stream stream, InRoomBannerMessage instance)
    {
      
      // The scratch stream is borrowed from ProtocolParser.Stack and pushed back at the end of a
      // write that completes.
      var ms = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Common == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Common is required by the proto specification.");
      stream.WriteByte((byte)10);
      // The borrowed stream may still hold bytes from an earlier use, so it is emptied first;
      // otherwise the length and the copied bytes would include stale data.
      ms.SetLength(0);
      Platforms.Douyin.Proto.Common.Serialize(ms, instance.Common);
      // Common's length must come before its bytes, so the length is taken from the scratch stream
      // and written as the prefix, and then the buffered bytes are copied out.
      uint CommonLength = (uint)ms.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, CommonLength);
      ms.WriteTo(stream);
      if (instance.Extra == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Extra is required by the proto specification.");
      stream.WriteByte((byte)18);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Extra));
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
    }
    
    public static byte[] SerializeToBytes(InRoomBannerMessage instance)
    {
      using(var ms = new System.IO.MemoryStream())
      {
        InRoomBannerMessage.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// The body is built first so its size can be written as the prefix that
    /// DeserializeLengthDelimited reads back.
    /// </summary>
    public static void SerializeLengthDelimited(System.IO.Stream stream, InRoomBannerMessage instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
