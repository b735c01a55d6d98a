/*
 * Reads and writes a run-chicken progress notification as a Protocol Buffers message with seven
 * fields: four varint integers and three doubles carried as 64-bit fixed-width values. The
 * Deserialize overloads differ only in where reading stops: at the end of the stream, at a varint
 * length prefix, or at a length given by the caller. Doubles go through a BinaryReader or
 * BinaryWriter wrapped around the same stream and are interleaved with the ProtocolParser varint
 * calls, so both share one stream position.
 */
namespace La.Ralvovel.Live.Proto.Gateway
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.IO;
  using global::SilentOrbit.ProtocolBuffers;
  /// <summary>
  /// Properties map to protobuf field numbers 1 to 7 in declaration order.
  /// </summary>
  public class RunChickenNotify
  {
    public int Owid {get; set;}
    /// <summary>
    /// Field 2, wire type 1: eight bytes in little-endian IEEE 754 order, which is what
    /// BinaryWriter.Write(double) produces and BinaryReader.ReadDouble expects.
    /// </summary>
    public double CurDistance {get; set;}
    public double CurSpeed {get; set;}
    public double MaxSpeed {get; set;}
    public int CurCombo {get; set;}
    public int MaxCombo {get; set;}
    /// <summary>
    /// Field 7, varint; a negative value is sign-extended to a ten-byte varint on write and cut
    /// back to 32 bits on read, so it round-trips.
    /// </summary>
    public int Status {get; set;}
    
    /// <summary>
    /// Reads to the end of the stream into a new instance.
    /// </summary>
    public static RunChickenNotify Deserialize(Stream stream)
    {
      var instance = new RunChickenNotify();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static RunChickenNotify DeserializeLengthDelimited(Stream stream)
    {
      var instance = new RunChickenNotify();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static RunChickenNotify DeserializeLength(Stream stream, int length)
    {
      var instance = new RunChickenNotify();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static RunChickenNotify Deserialize(byte[] buffer)
    {
      var instance = new RunChickenNotify();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Every field is a value type, so each field present in the buffer simply overwrites the
    /// matching property of the given instance.
    /// </summary>
    public static RunChickenNotify Deserialize(byte[] buffer, RunChickenNotify instance)
    {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads until the end of the stream; reaching the end between fields ends the message.
    /// </summary>
    public static RunChickenNotify Deserialize(Stream stream, RunChickenNotify instance)
    {
      // The reader is never disposed, so the caller's stream stays open.
      BinaryReader br = new BinaryReader(stream);
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break; // stream ended
        switch (keyByte)
        {
          case 8:
            instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 17 is field 2 with wire type 1, and the value is the next eight bytes; if fewer
          // than eight remain, ReadDouble throws EndOfStreamException.
          case 17:
            
            instance.CurDistance = br.ReadDouble();
            continue;
          case 25:
            
            instance.CurSpeed = br.ReadDouble();
            continue;
          case 33:
            
            instance.MaxSpeed = br.ReadDouble();
            continue;
          // Key 40 is field 5 with wire type 0.
          case 40:
            instance.CurCombo = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.MaxCombo = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.Status = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          // Longer keys are decoded by ReadKey, field 0 is rejected, and any other unmatched field
          // is skipped by its wire type.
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
    /// Same field handling, bounded by a varint length prefix; the stream must support Position.
    /// </summary>
    public static RunChickenNotify DeserializeLengthDelimited(Stream stream, RunChickenNotify instance)
    {
      BinaryReader br = new BinaryReader(stream);
      // Example: a prefix of 28 ending at position 3 gives a limit of 31, which fits one varint
      // key and value plus three doubles of nine bytes each when the varint value takes a single
      // byte.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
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
          case 17:
            
            instance.CurDistance = br.ReadDouble();
            continue;
          case 25:
            
            instance.CurSpeed = br.ReadDouble();
            continue;
          case 33:
            
            instance.MaxSpeed = br.ReadDouble();
            continue;
          case 40:
            instance.CurCombo = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.MaxCombo = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.Status = (int)ProtocolParser.ReadUInt64(stream);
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
      // A value that overran the declared length is reported rather than returned.
      if (stream.Position != limit)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    /// <summary>
    /// Same as DeserializeLengthDelimited, but the caller supplies the length and no prefix is
    /// read.
    /// </summary>
    public static RunChickenNotify DeserializeLength(Stream stream, int length, RunChickenNotify instance)
    {
      BinaryReader br = new BinaryReader(stream);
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
          case 17:
            
            instance.CurDistance = br.ReadDouble();
            continue;
          case 25:
            
            instance.CurSpeed = br.ReadDouble();
            continue;
          case 33:
            
            instance.MaxSpeed = br.ReadDouble();
            continue;
          case 40:
            instance.CurCombo = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 48:
            instance.MaxCombo = (int)ProtocolParser.ReadUInt64(stream);
            continue;
          case 56:
            instance.Status = (int)ProtocolParser.ReadUInt64(stream);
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
    /// All seven fields are written in field order, including zeros; there is no null check because
    /// no field is a reference type.
    /// </summary>
    public static void Serialize(Stream stream, RunChickenNotify instance)
    {
      BinaryWriter bw = new BinaryWriter(stream);
      var msField8 = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
      // The key byte goes straight to the stream, then bw writes the eight value bytes to that
      // same stream, so the bytes land in call order.
      stream.WriteByte(17);
      bw.Write(instance.CurDistance);
      stream.WriteByte(25);
      bw.Write(instance.CurSpeed);
      stream.WriteByte(33);
      bw.Write(instance.MaxSpeed);
      stream.WriteByte(40);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.CurCombo);
      stream.WriteByte(48);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.MaxCombo);
      stream.WriteByte(56);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
      
      ProtocolParser.Stack.Push(msField8);
    }
    
    public static byte[] SerializeToBytes(RunChickenNotify instance)
    {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Encodes into a temporary array so its varint length can be written ahead of it, the framing
    /// DeserializeLengthDelimited expects.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, RunChickenNotify instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
