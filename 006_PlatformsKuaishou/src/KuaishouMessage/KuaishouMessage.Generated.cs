/*
 * Maps six small message records to and from the Protocol Buffers wire format, and every class has
 * its own static readers and writers built on one shared pattern. Reading takes one key byte at a
 * time, fills the matching property, and hands any other key to ProtocolParser to decode and then
 * skip or reject. The three stream readers differ only in where they stop: at the end of the
 * stream, at the end of a varint length prefix read first, or after a length the caller gives.
 * Writing emits a fixed key byte and then the value for each field that is written, and the
 * length-delimited writer builds the whole body in memory first so its size can go ahead of it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
namespace Platforms.Kuaishou.KuaishouMessage
{
  #region Messages
  /// <summary>
  /// Holds a numeric code in field 1 (varint) and a text message in field 2 (length-delimited); on
  /// a new instance these start at 0 and null, and each matching field read overwrites them, so the
  /// last occurrence wins.
  /// </summary>
  public  class SCInfo
  {

    public UInt32  Code{ get; set; }
    public string  Msg{ get; set; }

    /// <summary>
    /// Reads fields until the stream reports end of data, so the stream must hold this message and
    /// nothing after it; an empty stream yields Code 0 and Msg null.
    /// </summary>
    public static SCInfo Deserialize(Stream stream)
    {
      SCInfo instance = new SCInfo();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message body and stops after that many bytes, leaving
    /// the stream positioned at whatever follows.
    /// </summary>
    public static SCInfo DeserializeLengthDelimited(Stream stream)
    {
      SCInfo instance = new SCInfo();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes from the current position with no prefix, so the caller must
    /// already know the body size.
    /// </summary>
    public static SCInfo DeserializeLength(Stream stream, int length)
    {
      SCInfo instance = new SCInfo();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// Wraps the whole array in a MemoryStream, so every byte of buffer is parsed as part of this
    /// one message.
    /// </summary>
    public static SCInfo Deserialize(byte[] buffer)
    {
      SCInfo instance = new SCInfo();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Fills an existing instance: properties whose fields are missing from buffer keep their
    /// current values and are not reset.
    /// </summary>
    public static SCInfo Deserialize(byte[] buffer, SCInfo instance) 
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static SCInfo Deserialize(Stream stream, SCInfo instance) 
    {
      // The loop has no length bound and ends only when ReadByte returns -1, so bytes from a
      // following message would be parsed as more fields of this one.
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }

        // Key bytes follow the wire rule (field number << 3) | wire type: 8 is field 1 with type 0
        // (varint) and 18 is field 2 with type 2 (length-delimited). Only one-byte keys can match
        // a case here; field numbers of 16 and above need a longer key and always reach the
        // default branch.
        switch (keyByte)
        {
          case 8:
            instance.Code = ProtocolParser.ReadUInt32(stream);
            break;
          case 18:
            instance.Msg = ProtocolParser.ReadString(stream);
            break;
          default:
            // ReadKey receives the first key byte, which has already been consumed, and reads any
            // further key bytes from the stream to get the field number and wire type.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              // Field number 0 is not legal in the wire format, so meeting it means the stream is
              // misaligned or corrupt, and parsing stops with an exception.
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                // Fields this type does not know are skipped by their wire type so input with
                // extra fields can still be read; the skipped data is not kept and is absent if
                // the instance is written again.
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Fills an existing instance from a length-prefixed body; like the other instance readers it
    /// does not clear properties first.
    /// </summary>
    public static SCInfo DeserializeLengthDelimited(Stream stream, SCInfo instance) 
    {
      // The prefix is read as an unsigned 32-bit count and added to the position just after it to
      // get an absolute end offset: a prefix of 5 read with the position then at 10 gives a limit
      // of 15. Stream.Position must be readable, so streams that do not support it cannot be used
      // here.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        // Unlike the unbounded reader, running out of data before limit is an error, because the
        // prefix promised more bytes.
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Code = ProtocolParser.ReadUInt32(stream);
            break;
          case 18:
            instance.Msg = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      // A field whose value crosses limit leaves Position past it, and that overrun is reported
      // here instead of being accepted; with limit 15, a string field whose data ends at 19
      // throws.
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static SCInfo DeserializeLength(Stream stream, int length, SCInfo instance) 
    {
      // Uses the same bounded loop as the length-delimited reader, but the end comes straight from
      // the given length; a length of 0 reads nothing and returns the instance unchanged.
      long limit = stream.Position + length;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Code = ProtocolParser.ReadUInt32(stream);
            break;
          case 18:
            instance.Msg = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Writes fields in ascending field order, using the same key bytes that the readers match.
    /// </summary>
    public static void Serialize(Stream stream, SCInfo instance)
    {
      // Pops an entry from ProtocolParser.Stack and pushes that same entry back at the end; the
      // writes in between do not use it.
      var stack = ProtocolParser.Stack.Pop();
      // Code is written every time, so even a zero code appears on the wire as key 0x08 followed
      // by its varint.
      stream.WriteByte(0x8);
      ProtocolParser.WriteUInt32(stream, instance.Code);
      // Msg is left out when null but written when empty, as key 0x12 and a zero-length byte
      // block, so null and empty can be told apart on the wire.
      if (instance.Msg != null)
      {
        stream.WriteByte(0x12);
        // The string is encoded as UTF-8 and written as a length-prefixed byte block, which
        // matches wire type 2 in key 0x12.
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Msg));
      }
      ProtocolParser.Stack.Push(stack);
    }
    
    /// <summary>
    /// Serializes into a new MemoryStream and returns its contents; the result has no length prefix
    /// and pairs with Deserialize(byte[]).
    /// </summary>
    public static byte[] SerializeToBytes(SCInfo instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// The body is built in memory first because its byte count has to be written as the prefix
    /// before the body itself; the output pairs with DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, SCInfo instance)
    {
      byte[] buffer = SerializeToBytes(instance);  
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  /// <summary>
  /// Carries only a numeric code in field 1 as a varint, and its readers and writers follow the
  /// SCInfo pattern with a single matched key.
  /// </summary>
  public  class CSError
  {

    public UInt32  Code{ get; set; }

    public static CSError Deserialize(Stream stream)
    {
      CSError instance = new CSError();
      Deserialize(stream, instance);
      return instance;
    }

    public static CSError DeserializeLengthDelimited(Stream stream)
    {
      CSError instance = new CSError();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static CSError DeserializeLength(Stream stream, int length)
    {
      CSError instance = new CSError();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static CSError Deserialize(byte[] buffer)
    {
      CSError instance = new CSError();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CSError Deserialize(byte[] buffer, CSError instance) 
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Any key other than 8 goes through ReadKey, including field 1 under another wire type such as
    /// 0x0D (type 5), which is skipped and leaves Code unchanged.
    /// </summary>
    public static CSError Deserialize(Stream stream, CSError instance) 
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }

        switch (keyByte)
        {
          case 8:
            instance.Code = ProtocolParser.ReadUInt32(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      return instance;
    }

    public static CSError DeserializeLengthDelimited(Stream stream, CSError instance) 
    {
      // Reads the length prefix as unsigned, then turns it into an absolute end offset by adding
      // the current position.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Code = ProtocolParser.ReadUInt32(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static CSError DeserializeLength(Stream stream, int length, CSError instance) 
    {
      long limit = stream.Position + length;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 8:
            instance.Code = ProtocolParser.ReadUInt32(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Emits exactly key 0x08 and the code as a varint, so even a default instance produces a
    /// non-empty body.
    /// </summary>
    public static void Serialize(Stream stream, CSError instance)
    {
      var stack = ProtocolParser.Stack.Pop();
      stream.WriteByte(0x8);
      ProtocolParser.WriteUInt32(stream, instance.Code);
      ProtocolParser.Stack.Push(stack);
    }
    
    public static byte[] SerializeToBytes(CSError instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(Stream stream, CSError instance)
    {
      byte[] buffer = SerializeToBytes(instance);  
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  /// <summary>
  /// Has four fields: EchoData, DeviceId and AppVer as length-delimited text in fields 1, 3 and 4,
  /// and a ClientId enum in field 2 as a varint.
  /// </summary>
  public  class CSPing
  {

    public string  EchoData{ get; set; }
    public ClientId  ClientId{ get; set; }
    public string  DeviceId{ get; set; }
    public string  AppVer{ get; set; }
    public static CSPing Deserialize(Stream stream)
    {
      CSPing instance = new CSPing();
      Deserialize(stream, instance);
      return instance;
    }

    public static CSPing DeserializeLengthDelimited(Stream stream)
    {
      CSPing instance = new CSPing();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static CSPing DeserializeLength(Stream stream, int length)
    {
      CSPing instance = new CSPing();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static CSPing Deserialize(byte[] buffer)
    {
      CSPing instance = new CSPing();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static CSPing Deserialize(byte[] buffer, CSPing instance) 
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// ClientId is reset to ClientId.NONE before reading, unlike the string properties, so input
    /// without field 2 yields NONE even when a reused instance held another value.
    /// </summary>
    public static CSPing Deserialize(Stream stream, CSPing instance) 
    {
      instance.ClientId = ClientId.NONE;
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }

        switch (keyByte)
        {
          // Keys 10, 26 and 34 are fields 1, 3 and 4 with wire type 2; key 16 is field 2 with wire
          // type 0.
          case 10:
            instance.EchoData = ProtocolParser.ReadString(stream);
            break;
          case 16:
            // The 64-bit varint is cast straight to the enum, and C# enum casts do no check
            // against the named members, so a number that matches no member is not rejected here.
            instance.ClientId = (ClientId) ProtocolParser.ReadUInt64(stream);
            break;
          case 26:
            instance.DeviceId = ProtocolParser.ReadString(stream);
            break;
          case 34:
            instance.AppVer = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      return instance;
    }

    public static CSPing DeserializeLengthDelimited(Stream stream, CSPing instance) 
    {
      // The reset happens before the prefix is read, so it takes effect even if reading the prefix
      // then fails.
      instance.ClientId = ClientId.NONE;
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.EchoData = ProtocolParser.ReadString(stream);
            break;
          case 16:
            instance.ClientId = (ClientId) ProtocolParser.ReadUInt64(stream);
            break;
          case 26:
            instance.DeviceId = ProtocolParser.ReadString(stream);
            break;
          case 34:
            instance.AppVer = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static CSPing DeserializeLength(Stream stream, int length, CSPing instance) 
    {
      instance.ClientId = ClientId.NONE;
      // The limit comes from the caller's length; bytes after it stay unread for the caller, even
      // if they look like CSPing keys.
      long limit = stream.Position + length;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.EchoData = ProtocolParser.ReadString(stream);
            break;
          case 16:
            instance.ClientId = (ClientId) ProtocolParser.ReadUInt64(stream);
            break;
          case 26:
            instance.DeviceId = ProtocolParser.ReadString(stream);
            break;
          case 34:
            instance.AppVer = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// ClientId is always written, so NONE also appears on the wire, while each null string field
    /// is left out entirely.
    /// </summary>
    public static void Serialize(Stream stream, CSPing instance)
    {
      var stack = ProtocolParser.Stack.Pop();
      if (instance.EchoData != null)
      {
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.EchoData));
      }
      stream.WriteByte(0x10);
      // The enum is widened to ulong for the varint writer, matching the ReadUInt64 cast used when
      // reading.
      ProtocolParser.WriteUInt64(stream, (ulong) instance.ClientId);
      if (instance.DeviceId != null)
      {
        stream.WriteByte(0x1a);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.DeviceId));
      }
      if (instance.AppVer != null)
      {
        stream.WriteByte(0x22);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.AppVer));
      }
      ProtocolParser.Stack.Push(stack);
    }
    
    public static byte[] SerializeToBytes(CSPing instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(Stream stream, CSPing instance)
    {
      byte[] buffer = SerializeToBytes(instance);  
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  /// <summary>
  /// Holds a single text Content in field 1 (key 10, length-delimited); input without that field
  /// leaves Content null on a new instance.
  /// </summary>
  public  class SCPingAck
  {

    public string  Content{ get; set; }

    /// <summary>
    /// Reads to the end of the stream, so it suits only a stream that holds this message and
    /// nothing else.
    /// </summary>
    public static SCPingAck Deserialize(Stream stream)
    {
      SCPingAck instance = new SCPingAck();
      Deserialize(stream, instance);
      return instance;
    }

    public static SCPingAck DeserializeLengthDelimited(Stream stream)
    {
      SCPingAck instance = new SCPingAck();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static SCPingAck DeserializeLength(Stream stream, int length)
    {
      SCPingAck instance = new SCPingAck();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static SCPingAck Deserialize(byte[] buffer)
    {
      SCPingAck instance = new SCPingAck();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static SCPingAck Deserialize(byte[] buffer, SCPingAck instance) 
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Loops to the end of the stream; a repeated field 1 overwrites Content, so the last
    /// occurrence wins.
    /// </summary>
    public static SCPingAck Deserialize(Stream stream, SCPingAck instance) 
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }

        switch (keyByte)
        {
          case 10:
            instance.Content = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// Bounded by the varint prefix; a zero prefix sets limit to the current position, so no fields
    /// are read and the instance comes back as given.
    /// </summary>
    public static SCPingAck DeserializeLengthDelimited(Stream stream, SCPingAck instance) 
    {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Content = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static SCPingAck DeserializeLength(Stream stream, int length, SCPingAck instance) 
    {
      long limit = stream.Position + length;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Content = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Writes nothing when Content is null, which produces an empty body that reads back as a
    /// message whose Content is null.
    /// </summary>
    public static void Serialize(Stream stream, SCPingAck instance)
    {
      var stack = ProtocolParser.Stack.Pop();
      if (instance.Content != null)
      {
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Content));
      }
      ProtocolParser.Stack.Push(stack);
    }
    
    public static byte[] SerializeToBytes(SCPingAck instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(Stream stream, SCPingAck instance)
    {
      // For an instance with null Content the buffer is empty, so only a zero-length prefix is
      // written.
      byte[] buffer = SerializeToBytes(instance);  
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  /// <summary>
  /// Has the same wire layout as SCPingAck, a single Content string in field 1 under key 10, so
  /// bytes written by one can be read by the other.
  /// </summary>
  public  class SCEcho
  {

    public string  Content{ get; set; }

    public static SCEcho Deserialize(Stream stream)
    {
      SCEcho instance = new SCEcho();
      Deserialize(stream, instance);
      return instance;
    }

    public static SCEcho DeserializeLengthDelimited(Stream stream)
    {
      SCEcho instance = new SCEcho();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static SCEcho DeserializeLength(Stream stream, int length)
    {
      SCEcho instance = new SCEcho();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static SCEcho Deserialize(byte[] buffer)
    {
      SCEcho instance = new SCEcho();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static SCEcho Deserialize(byte[] buffer, SCEcho instance) 
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads until the end of the stream; fields this type does not define are skipped, not stored.
    /// </summary>
    public static SCEcho Deserialize(Stream stream, SCEcho instance) 
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }

        switch (keyByte)
        {
          case 10:
            instance.Content = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      return instance;
    }

    /// <summary>
    /// The end offset is the prefix value plus the position just after the prefix, so Position must
    /// be readable on this stream.
    /// </summary>
    public static SCEcho DeserializeLengthDelimited(Stream stream, SCEcho instance) 
    {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Content = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static SCEcho DeserializeLength(Stream stream, int length, SCEcho instance) 
    {
      long limit = stream.Position + length;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Content = ProtocolParser.ReadString(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Key 0x0A and a UTF-8 byte block are written only when Content is non-null.
    /// </summary>
    public static void Serialize(Stream stream, SCEcho instance)
    {
      var stack = ProtocolParser.Stack.Pop();
      if (instance.Content != null)
      {
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Content));
      }
      ProtocolParser.Stack.Push(stack);
    }
    
    public static byte[] SerializeToBytes(SCEcho instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(Stream stream, SCEcho instance)
    {
      byte[] buffer = SerializeToBytes(instance);  
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  /// <summary>
  /// Describes a host as Ip text in field 1 and a signed 32-bit Port in field 2, sent as a varint.
  /// </summary>
  public  class PSHostInfo
  {

    /// <summary>
    /// When null, the Ip field is left out on write, and a reader of that output leaves Ip at its
    /// prior value.
    /// </summary>
    public string  Ip{ get; set; }
    /// <summary>
    /// Signed, yet it travels as an unsigned 64-bit varint; the casts in the readers and in
    /// Serialize convert it in each direction.
    /// </summary>
    public Int32  Port{ get; set; }

    public static PSHostInfo Deserialize(Stream stream)
    {
      PSHostInfo instance = new PSHostInfo();
      Deserialize(stream, instance);
      return instance;
    }

    public static PSHostInfo DeserializeLengthDelimited(Stream stream)
    {
      PSHostInfo instance = new PSHostInfo();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static PSHostInfo DeserializeLength(Stream stream, int length)
    {
      PSHostInfo instance = new PSHostInfo();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static PSHostInfo Deserialize(byte[] buffer)
    {
      PSHostInfo instance = new PSHostInfo();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static PSHostInfo Deserialize(byte[] buffer, PSHostInfo instance) 
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static PSHostInfo Deserialize(Stream stream, PSHostInfo instance) 
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
        {
          break;
        }

        switch (keyByte)
        {
          case 10:
            instance.Ip = ProtocolParser.ReadString(stream);
            break;
          case 16:
            // The port is read as a 64-bit varint and narrowed to Int32, and in the default
            // unchecked context only the low 32 bits are kept: a written -1 (0xFFFFFFFFFFFFFFFF)
            // reads back as -1, and 4294967297 reads as 1.
            instance.Port = (Int32) ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      return instance;
    }

    public static PSHostInfo DeserializeLengthDelimited(Stream stream, PSHostInfo instance) 
    {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Ip = ProtocolParser.ReadString(stream);
            break;
          case 16:
            instance.Port = (Int32) ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static PSHostInfo DeserializeLength(Stream stream, int length, PSHostInfo instance) 
    {
      // The limit is absolute: starting at position 20 with a length of 6, reading stops at 26.
      long limit = stream.Position + length;
      while (stream.Position < limit) 
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) throw new EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            instance.Ip = ProtocolParser.ReadString(stream);
            break;
          case 16:
            instance.Port = (Int32) ProtocolParser.ReadUInt64(stream);
            break;
          default:
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            switch (key.Field)
            {
              case 0:
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              default:
                ProtocolParser.SkipKey(stream, key);
                break;
            }
            break;
        }
      }
      if (stream.Position != limit) throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    /// <summary>
    /// Ip is written only when non-null, while Port is written every time, even when it is zero.
    /// </summary>
    public static void Serialize(Stream stream, PSHostInfo instance)
    {
      var stack = ProtocolParser.Stack.Pop();
      if (instance.Ip != null)
      {
        stream.WriteByte(0xa);
        ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Ip));
      }
      stream.WriteByte(0x10);
      // Casting the Int32 to UInt64 sign-extends negative ports, so -1 becomes 0xFFFFFFFFFFFFFFFF,
      // which the readers' narrowing cast turns back into -1; non-negative ports are written
      // unchanged.
      ProtocolParser.WriteUInt64(stream, (UInt64) instance.Port);
      ProtocolParser.Stack.Push(stack);
    }
    
    public static byte[] SerializeToBytes(PSHostInfo instance)
    {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(Stream stream, PSHostInfo instance)
    {
      // Serialize runs once into a temporary MemoryStream, so the whole body is buffered before
      // any byte reaches the target stream.
      byte[] buffer = SerializeToBytes(instance);  
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  #endregion
}
