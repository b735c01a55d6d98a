/*
 * Converts a chat payload between objects and the protocol buffer wire format: a numeric type, a
 * required text, a list of users, a numeric color and an optional nested text attribute. Every
 * Deserialize overload ends up in one of three loops that share the same field switch and differ
 * only in where they stop: at the end of the stream, at a varint length prefix read first, or
 * after a byte count the caller gives. Each loop merges into the instance it is handed and skips
 * fields it does not know. Serialize writes fields in tag order and borrows a scratch MemoryStream
 * from ProtocolParser.Stack to measure each nested message before writing its length prefix.
 * SerializeToBytes and SerializeLengthDelimited build on Serialize.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System.Collections.Generic;
using pb = global::SilentOrbit.ProtocolBuffers;
namespace La.Ralvovel.Live.Proto.Gateway {
  /// <summary>
  /// Instances are plain mutable holders. The constructor leaves ToUsers null, and only the
  /// Deserialize methods create that list.
  /// </summary>
  public class ChatUp {

    public ChatUp() {}

  /// <summary>
  /// Field 1, a varint. Serialize always writes it, so a value of 0 still costs two bytes (08 00).
  /// </summary>
  private int _Type;
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

  /// <summary>
  /// Field 2. Serialize throws ProtocolBufferException when this is null, but deserialization
  /// leaves it null if the field is absent.
  /// </summary>
  private string _Txt;
    public string Txt
    {
      get { return _Txt; }
      set { _Txt = value; }
    }
    /// <summary>
    ///和所ato目的人，就是艾特
    /// </summary>
    public List<User> ToUsers { get; set; }

  /// <summary>
  /// Field 4, a varint that Serialize writes every time, even when it is 0.
  /// </summary>
  private int _Color = default(int);
    public int Color
    {
      get { return _Color; }
      set { _Color = value; }
    }

  /// <summary>
  /// Field 5 is optional: Serialize omits it when null, and deserialization leaves it null unless
  /// key 42 appears.
  /// </summary>
  private TextAttribe _TextAttr = null;
    public TextAttribe TextAttr
    {
      get { return _TextAttr; }
      set { _TextAttr = value; }
    }

    /// <summary>
    /// Reads until the stream ends, so the stream must hold exactly this one message; any trailing
    /// bytes would be parsed as more fields.
    /// </summary>
    public static ChatUp Deserialize(global::System.IO.Stream stream)
    {
      var instance = new ChatUp();
      Deserialize(stream, instance);
      return instance;
    }


    /// <summary>
    /// Expects a varint byte count before the message body, in the shape SerializeLengthDelimited
    /// writes.
    /// </summary>
    public static ChatUp DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      ChatUp instance = new ChatUp();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static ChatUp DeserializeLength(global::System.IO.Stream stream, int length)
    {
      ChatUp instance = new ChatUp();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The whole array is treated as one message.
    /// </summary>
    public static ChatUp Deserialize(byte[] buffer)
    {
      var instance = new ChatUp();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges the buffer into an existing instance. Scalars are overwritten, users are appended
    /// after those already in ToUsers, and TextAttr is merged into its current object.
    /// </summary>
    public static ChatUp Deserialize(byte[] buffer, ChatUp instance)
    {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static ChatUp Deserialize(global::System.IO.Stream stream, ChatUp instance)
    {
        // The list is created here rather than in the constructor, so a reused instance keeps its
        // earlier users and new ones are added after them.
        if(instance.ToUsers == null)
                instance.ToUsers = new List<User>();
        while (true)
      {
        // In this overload -1 is the normal end of the message, because there is no length bound.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key byte = field number × 8 + wire type. So 8 is field 1 varint, 18 is field 2
          // length-delimited, 26 is field 3, 32 is field 4 varint and 42 is field 5; one byte
          // covers fields 1 to 15.
          case 8:
            // The 64-bit varint is cut to its low 32 bits. A negative Type written sign-extended,
            // such as -1 sent as 0xFFFFFFFFFFFFFFFF, reads back as -1.
            instance.Type = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Txt = pb::ProtocolParser.ReadString(stream);
            continue;
          case 26:
            // Each occurrence of key 26 adds one user, so repeated entries keep their wire order.
            instance.ToUsers.Add(La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream));
            continue;
          case 32:
            instance.Color = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 42:
            // A second key 42 merges into the object built from the first instead of replacing it.
            if(instance.TextAttr == null)
              instance.TextAttr = global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.DeserializeLengthDelimited(stream, instance.TextAttr);
            continue;
          default:
              // Any key not matched above, including multi-byte keys for field numbers of 16 and
              // up, is decoded in full so its payload can be skipped. Messages with extra fields
              // therefore still parse.
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      // Field number 0 cannot occur in valid data, so reaching it means reading
                      // has lost its place in the bytes.
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }
  
    public static ChatUp DeserializeLengthDelimited(global::System.IO.Stream stream, ChatUp instance)
    {
        if(instance.ToUsers == null)
                instance.ToUsers = new List<User>();
        // Example: a prefix of 5 read at position 0 leaves Position at 1, so the loop ends exactly
        // at 6. The stream must report Position.
        long length = pb::ProtocolParser.ReadUInt32(stream);
      length += stream.Position;
      while (true)
      {
        if (stream.Position == length)
          break;
        // Passing the end means a field ran across the declared boundary, so the prefix and the
        // contents disagree.
        if (stream.Position > length)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        // Inside a bounded message, running out of bytes before the limit is an error, unlike in
        // the unbounded Deserialize.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Type = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Txt = pb::ProtocolParser.ReadString(stream);
            continue;
          case 26:
            instance.ToUsers.Add(La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream));
            continue;
          case 32:
            instance.Color = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 42:
            if(instance.TextAttr == null)
              instance.TextAttr = global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.DeserializeLengthDelimited(stream, instance.TextAttr);
            continue;
          default:
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }

    public static ChatUp DeserializeLength(global::System.IO.Stream stream, int length, ChatUp instance)
    {
        if(instance.ToUsers == null)
                instance.ToUsers = new List<User>();
        // Same bound as the length-delimited reader, but the caller supplies the byte count and no
        // prefix is read.
        long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position == limit)
          break;
        if (stream.Position > limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Type = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.Txt = pb::ProtocolParser.ReadString(stream);
            continue;
          case 26:
            instance.ToUsers.Add(La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream));
            continue;
          case 32:
            instance.Color = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 42:
            if(instance.TextAttr == null)
              instance.TextAttr = global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.DeserializeLengthDelimited(stream);
            else
              global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.DeserializeLengthDelimited(stream, instance.TextAttr);
            continue;
          default:
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                  case 0:
                      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                default:
                  pb::ProtocolParser.SkipKey(stream, key);
                  continue;
              }
        }
      }
      
      return instance;
    }

    public static void Serialize(global::System.IO.Stream stream, ChatUp instance)
    {
        // The popped MemoryStream is a shared scratch buffer. Nested messages are written into it
        // first so their size is known before their length prefix goes out.
        var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
      // The cast to ulong sign-extends negative values, so -1 becomes a ten-byte varint.
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
      if (instance.Txt == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Txt is required by the proto specification.");
        stream.WriteByte(18);
      // The length counts UTF-8 bytes, not characters: "é" is one char but two bytes.
      pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Txt));
      if (instance.ToUsers != null)
      {
        foreach (global::La.Ralvovel.Live.Proto.Gateway.User i26 in instance.ToUsers)
        {
            stream.WriteByte(26);
            // Clearing the buffer before each user keeps the previous user's bytes out of this
            // length.
            msField.SetLength(0L);
          global::La.Ralvovel.Live.Proto.Gateway.User.Serialize(msField, i26);
          // Example: a user that serializes to 7 bytes goes out as 1A 07 followed by those 7
          // bytes.
          uint msSize = (uint)msField.Length;
          pb::ProtocolParser.WriteUInt32(stream, msSize);
          msField.WriteTo(stream);
        }
      }
        stream.WriteByte(32);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
      if (instance.TextAttr != null)
      {
        stream.WriteByte(42);
        msField.SetLength(0L);
        global::La.Ralvovel.Live.Proto.Gateway.TextAttribe.Serialize(msField, instance.TextAttr);
        uint raMSBSize = (uint)msField.Length;
        pb::ProtocolParser.WriteUInt32(stream, raMSBSize);
        msField.WriteTo(stream);
      }
          // Returning the buffer to the stack lets later Serialize calls reuse it.
          global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes(ChatUp instance)
    {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, ChatUp instance)
    {
      // Serializes to a temporary array first, because the varint length has to come before the
      // body.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    
  }
  
}

#endregion
#pragma warning restore 1591, 0612
