/*
 * Converts five message classes to and from the protocol buffer wire format, and every class has
 * the same set of static readers and writers. Each reader loops over field keys. It matches the
 * single-byte keys of known fields directly and hands any other key to ProtocolParser, throwing on
 * field 0 and skipping the rest. The three reading modes differ only in where they stop: at the
 * end of the stream, at a varint byte count read first, or at a byte count the caller supplies.
 * Writers emit fields in field-number order, and the length-delimited writer produces exactly what
 * DeserializeLengthDelimited consumes. Serializers pop a scratch MemoryStream from
 * ProtocolParser.Stack and push it back at the end; WebShareFeed uses it to measure its nested
 * SimpleUserInfo before writing it.
 */
namespace Platforms.Kuaishou.KuaishouMessage {
  using System.IO;
  using System.Text;
  using System.Collections.Generic;
  using Platforms.Kuaishou.KuaishouMessage;
    
      
  /// <summary>
  /// Holds seven fields numbered 1 to 7 on the wire. Id, User and DeviceHash are length-delimited
  /// and the other four are varints. On output a null string or User is left out, while Time,
  /// ThirdPartyPlatform, SortRank and LiveAssistantType are always written, even when zero.
  /// </summary>
  public class WebShareFeed {
    	  
    public string Id { get; set; }
    	  
    /// <summary>
    /// Read as an embedded message under key byte 18 and written with a length prefix. If field 2
    /// occurs more than once in one input, the later occurrence is merged into the existing object
    /// instead of replacing it.
    /// </summary>
    public SimpleUserInfo User { get; set; }
    	  
    public ulong Time { get; set; }
    	  
    public uint ThirdPartyPlatform { get; set; }
    	  
    public ulong SortRank { get; set; }
    
    /// <summary>
    /// Each reader that fills an instance resets this to UNKNOWN_ASSISTANT_TYPE before reading. An
    /// input without field 6 therefore never keeps an older value here, unlike every other
    /// property, which keeps whatever the instance held.
    /// </summary>
    public WebLiveAssistantType LiveAssistantType { get; set; }
    	  
    public string DeviceHash { get; set; }
    	  
    // message deserializer
    public static WebShareFeed Deserialize(Stream stream) {
        // Reads until the stream ends, so the stream must hold exactly one message with nothing
        // after it.
        WebShareFeed instance = new WebShareFeed();
        Deserialize(stream, instance);
        return instance;
    }
            
    /// <summary>
    /// Expects a varint byte count in front of the message, as written by SerializeLengthDelimited,
    /// and stops right after that many bytes.
    /// </summary>
    public static WebShareFeed DeserializeLengthDelimited(Stream stream) {
        WebShareFeed instance = new WebShareFeed();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    /// <summary>
    /// Reads exactly length bytes from the current position; any prefix must already have been
    /// consumed by the caller.
    /// </summary>
    public static WebShareFeed DeserializeLength(Stream stream, int length) {
        WebShareFeed instance = new WebShareFeed();
        DeserializeLength(stream, length, instance);
        return instance;
    }
    
    /// <summary>
    /// Wraps the buffer in a MemoryStream and reads it to its end, so the whole array is treated as
    /// one unprefixed message.
    /// </summary>
    public static WebShareFeed Deserialize(byte[] buffer) {
        WebShareFeed instance = new WebShareFeed();
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    /// <summary>
    /// Fills the given instance instead of a new one. Properties absent from the buffer keep their
    /// earlier values, except LiveAssistantType, which the stream reader resets.
    /// </summary>
    public static WebShareFeed Deserialize(byte[] buffer, WebShareFeed instance) {
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    /// <summary>
    /// Unbounded reader: only a -1 from ReadByte ends the loop, and that check is made only where a
    /// new key is expected.
    /// </summary>
    public static WebShareFeed Deserialize(Stream stream, WebShareFeed instance) {
        instance.LiveAssistantType = WebLiveAssistantType.UNKNOWN_ASSISTANT_TYPE;
        while (true) {
            int keyByte = stream.ReadByte();
            if (keyByte == -1) {
                break;
            }
            
            // Known fields are matched on the whole first key byte, which is the field number
            // shifted left by three plus the wire type. For example, 18 is (2 << 3) | 2, field 2
            // length-delimited, and 48 is (6 << 3) | 0, field 6 varint. A known field number that
            // arrives with another wire type does not match here, so it is not assigned and goes
            // to the default branch.
            switch (keyByte) {
                case 10:
                      
                    // A later occurrence of the same field overwrites an earlier one; the same
                    // holds for every scalar and string case in these switches.
                    instance.Id = ProtocolParser.ReadString(stream);
                  
                    break;
                case 18:
                      
                    // The nested message is read through its length prefix, because the unbounded
                    // reader would run on into the rest of the outer stream.
                    if (instance.User == null)
                        instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    else
                        SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                  
                    break;
                case 24:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 32:
                      
                    instance.ThirdPartyPlatform = ProtocolParser.ReadUInt32(stream);
                  
                    break;
                case 40:
                    instance.SortRank = ProtocolParser.ReadUInt64(stream);
                    break;
                case 48:
                      
                    // The varint is cast to the enum without a range check, so a number with no
                    // named member is stored as it is.
                    instance.LiveAssistantType = (WebLiveAssistantType) ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 58:
                      
                    instance.DeviceHash = ProtocolParser.ReadString(stream);
                  
                    break;
                default:
                    // Any key that is not one of the matched bytes, including multi-byte keys for
                    // field numbers 16 and above, goes to ProtocolParser.ReadKey together with the
                    // byte already consumed.
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
                        // Field number 0 cannot occur in valid protobuf input, so it is reported
                        // as a corrupt stream rather than skipped.
                        case 0:
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        default:
                            // Unknown fields are dropped rather than stored, so their data does
                            // not survive a read followed by a write.
                            ProtocolParser.SkipKey(stream, key);
                            break;
                    }
                    break;
            }
        }
                    
                
        return instance;
    }
    
        
    /// <summary>
    /// Bounded reader: the stop position is the varint prefix plus the position just after it, so
    /// the stream must support Position.
    /// </summary>
    public static WebShareFeed DeserializeLengthDelimited(Stream stream, WebShareFeed instance) {
        instance.LiveAssistantType = WebLiveAssistantType.UNKNOWN_ASSISTANT_TYPE;
        long limit = ProtocolParser.ReadUInt32(stream);
        // Example: if Position is 10 after a prefix of 5, limit is 15, and the loop ends when
        // Position reaches exactly 15.
        limit += stream.Position;
        while (true) {
            // Landing beyond the limit means the last field ran past the declared size, and that
            // is raised as an error instead of being accepted.
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            // Running out of data before the limit throws here, unlike the unbounded reader, where
            // end of stream is the normal exit. A caller-supplied instance keeps the fields read
            // so far.
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 10:
                      
                    instance.Id = ProtocolParser.ReadString(stream);
                  
                    break;
                case 18:
                      
                    if (instance.User == null)
                        instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    else
                        SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                  
                    break;
                case 24:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 32:
                      
                    instance.ThirdPartyPlatform = ProtocolParser.ReadUInt32(stream);
                  
                    break;
                case 40:
                    instance.SortRank = ProtocolParser.ReadUInt64(stream);
                    break;
                case 48:
                      
                    instance.LiveAssistantType = (WebLiveAssistantType) ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 58:
                      
                    instance.DeviceHash = ProtocolParser.ReadString(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    /// Works like DeserializeLengthDelimited, except that the byte count comes from the caller. A
    /// length of 0 returns at once with only LiveAssistantType reset.
    /// </summary>
    public static WebShareFeed DeserializeLength(Stream stream, int length, WebShareFeed instance) {
        instance.LiveAssistantType = WebLiveAssistantType.UNKNOWN_ASSISTANT_TYPE;
  
        // Example: with Position 100 and length 20, fields are read until Position is exactly 120.
        long limit = stream.Position + length;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 10:
                      
                    instance.Id = ProtocolParser.ReadString(stream);
                  
                    break;
                case 18:
                      
                    if (instance.User == null)
                        instance.User = SimpleUserInfo.DeserializeLengthDelimited(stream);
                    else
                        SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
                  
                    break;
                case 24:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 32:
                      
                    instance.ThirdPartyPlatform = ProtocolParser.ReadUInt32(stream);
                  
                    break;
                case 40:
                    instance.SortRank = ProtocolParser.ReadUInt64(stream);
                    break;
                case 48:
                      
                    instance.LiveAssistantType = (WebLiveAssistantType) ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 58:
                      
                    instance.DeviceHash = ProtocolParser.ReadString(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
    // message serializer
    public static void Serialize(Stream stream, WebShareFeed instance) {
        // Pops a scratch MemoryStream from the shared ProtocolParser.Stack and pushes it back at
        // the end; here it holds the encoded User while that message's size is measured.
        MemoryStream stack = ProtocolParser.Stack.Pop();
    
      
        if (instance.Id != null) {
            // 0x0a is field 1 with wire type 2. WriteBytes receives the UTF-8 encoding, which
            // ReadString decodes in the readers.
            stream.WriteByte(0x0a);
              
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Id));
        }
          
        if (instance.User != null) {
            stream.WriteByte(0x12);
            
            // Clearing the buffer discards bytes left from an earlier use, so the length measured
            // below counts only this User.
            stack.SetLength(0);
            SimpleUserInfo.Serialize(stack, instance.User);
            // The nested message is encoded first so that its byte count is known, because the
            // prefix must come before the payload. For example, a 12-byte User goes out as 0x12,
            // the varint 12, and then the 12 bytes.
            uint size = (uint) stack.Length;
            ProtocolParser.WriteUInt32(stream, size);
            // MemoryStream.WriteTo copies the buffer's whole contents, whatever the buffer's
            // current position.
            stack.WriteTo(stream);
        }
      
        // These numeric fields have no presence check. Under the standard varint encoding, a new
        // instance with null strings and User serializes to 8 bytes: keys 0x18, 0x20, 0x28 and
        // 0x30, each followed by a zero byte.
        stream.WriteByte(0x18);
          
        ProtocolParser.WriteUInt64(stream, instance.Time);
      
        stream.WriteByte(0x20);
          
        ProtocolParser.WriteUInt32(stream, instance.ThirdPartyPlatform);
        stream.WriteByte(0x28);
        ProtocolParser.WriteUInt64(stream, instance.SortRank);
      
        stream.WriteByte(0x30);
          
        // The enum is widened to ulong and written as a varint, the inverse of the cast in the
        // readers.
        ProtocolParser.WriteUInt64(stream, (ulong) instance.LiveAssistantType);
          
        // 0x3a is (7 << 3) | 2, field 7 length-delimited, matching reader case 58.
        if (instance.DeviceHash != null) {
            stream.WriteByte(0x3a);
              
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.DeviceHash));
        }
      
        ProtocolParser.Stack.Push(stack);
    }
    
    /// <summary>
    /// Produces the unprefixed message bytes, the form that the byte-array Deserialize overloads
    /// read back.
    /// </summary>
    public static byte[] SerializeToBytes(WebShareFeed instance) {
        using (var ms = new System.IO.MemoryStream()) {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    
    /// <summary>
    /// Encodes once into a temporary array to learn the size, then writes that size as a varint
    /// followed by the bytes. This lets several messages share one stream and be read back by
    /// DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, WebShareFeed instance) {
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }
          
  }
    
      
  /// <summary>
  /// Carries a single bool in field 1, read and written under key byte 0x08, which is field 1 with
  /// the varint wire type.
  /// </summary>
  public class SCWebSuspectedViolation {
    	  
    public bool SuspectedViolation { get; set; }
    	  
    // message deserializer
    public static SCWebSuspectedViolation Deserialize(Stream stream) {
        // Reads until the stream ends. An empty stream gives an instance whose flag is false.
        SCWebSuspectedViolation instance = new SCWebSuspectedViolation();
        Deserialize(stream, instance);
        return instance;
    }
            
    public static SCWebSuspectedViolation DeserializeLengthDelimited(Stream stream) {
        SCWebSuspectedViolation instance = new SCWebSuspectedViolation();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static SCWebSuspectedViolation DeserializeLength(Stream stream, int length) {
        SCWebSuspectedViolation instance = new SCWebSuspectedViolation();
        DeserializeLength(stream, length, instance);
        return instance;
    }
    
    public static SCWebSuspectedViolation Deserialize(byte[] buffer) {
        SCWebSuspectedViolation instance = new SCWebSuspectedViolation();
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    public static SCWebSuspectedViolation Deserialize(byte[] buffer, SCWebSuspectedViolation instance) {
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    /// <summary>
    /// No property is reset here, so an empty stream leaves a passed instance exactly as it was.
    /// </summary>
    public static SCWebSuspectedViolation Deserialize(Stream stream, SCWebSuspectedViolation instance) {
        while (true) {
            int keyByte = stream.ReadByte();
            if (keyByte == -1) {
                break;
            }
            
            switch (keyByte) {
                // Only the single-byte key 8 is recognized. If the field repeats, the last value
                // wins.
                case 8:
                      
                    instance.SuspectedViolation = ProtocolParser.ReadBool(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
        
    public static SCWebSuspectedViolation DeserializeLengthDelimited(Stream stream, SCWebSuspectedViolation instance) {
        // Example: a prefix of 2 followed by 0x08 0x01 reads one field and then stops exactly at
        // the limit.
        long limit = ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            // A stream that ends inside the declared length throws, instead of returning a message
            // cut short.
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 8:
                      
                    instance.SuspectedViolation = ProtocolParser.ReadBool(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    public static SCWebSuspectedViolation DeserializeLength(Stream stream, int length, SCWebSuspectedViolation instance) {
        // length must count only message bytes; a length of 0 reads nothing and returns the
        // instance unchanged.
        long limit = stream.Position + length;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 8:
                      
                    instance.SuspectedViolation = ProtocolParser.ReadBool(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
    // message serializer
    public static void Serialize(Stream stream, SCWebSuspectedViolation instance) {
        MemoryStream stack = ProtocolParser.Stack.Pop();
        // The flag is written even when false, so the encoded message is never empty.
        stream.WriteByte(0x08);
          
        // Under standard varint encoding, true encodes as 0x08 0x01, and SerializeLengthDelimited
        // then puts the length 2 in front.
        ProtocolParser.WriteBool(stream, instance.SuspectedViolation);
      
        ProtocolParser.Stack.Push(stack);
    }
    
    /// <summary>
    /// Returns the message without a length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(SCWebSuspectedViolation instance) {
        using (var ms = new System.IO.MemoryStream()) {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    
    /// <summary>
    /// Writes the byte count before the bytes, the layout that DeserializeLengthDelimited expects.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, SCWebSuspectedViolation instance) {
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }
          
  }
    
      
  /// <summary>
  /// Four fields: the varints Time, SubmitDeadline and DisplayMaxDelayMillis as fields 1, 3 and 4,
  /// and the string GuessId as field 2.
  /// </summary>
  public class SCWebGuessOpened {
    	  
    public ulong Time { get; set; }
    	  
    public string GuessId { get; set; }
    	  
    public ulong SubmitDeadline { get; set; }
    	  
    public ulong DisplayMaxDelayMillis { get; set; }
    	  
    // message deserializer
    public static SCWebGuessOpened Deserialize(Stream stream) {
        // Reads to the end of the stream, so the message must not be followed by other data.
        SCWebGuessOpened instance = new SCWebGuessOpened();
        Deserialize(stream, instance);
        return instance;
    }
            
    public static SCWebGuessOpened DeserializeLengthDelimited(Stream stream) {
        SCWebGuessOpened instance = new SCWebGuessOpened();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static SCWebGuessOpened DeserializeLength(Stream stream, int length) {
        SCWebGuessOpened instance = new SCWebGuessOpened();
        DeserializeLength(stream, length, instance);
        return instance;
    }
    
    public static SCWebGuessOpened Deserialize(byte[] buffer) {
        SCWebGuessOpened instance = new SCWebGuessOpened();
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    public static SCWebGuessOpened Deserialize(byte[] buffer, SCWebGuessOpened instance) {
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    /// <summary>
    /// Key 8 is field 1 as a varint, 18 is field 2 length-delimited, 24 is field 3 and 32 is field
    /// 4, both varints. Other keys are checked for field 0 and otherwise skipped.
    /// </summary>
    public static SCWebGuessOpened Deserialize(Stream stream, SCWebGuessOpened instance) {
        while (true) {
            int keyByte = stream.ReadByte();
            if (keyByte == -1) {
                break;
            }
            
            switch (keyByte) {
                case 8:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 18:
                      
                    // A fresh instance keeps a null GuessId when field 2 is absent, and the
                    // serializer then leaves it out again.
                    instance.GuessId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 24:
                      
                    instance.SubmitDeadline = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 32:
                      
                    instance.DisplayMaxDelayMillis = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
        
    public static SCWebGuessOpened DeserializeLengthDelimited(Stream stream, SCWebGuessOpened instance) {
        // The prefix is read as a 32-bit varint and widened to long before the current position is
        // added.
        long limit = ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            // End of stream before the limit throws EndOfStreamException, and a caller-supplied
            // instance keeps the fields read so far.
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 8:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 18:
                      
                    instance.GuessId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 24:
                      
                    instance.SubmitDeadline = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 32:
                      
                    instance.DisplayMaxDelayMillis = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    public static SCWebGuessOpened DeserializeLength(Stream stream, int length, SCWebGuessOpened instance) {
        // The limit is taken from the position on entry, so the stream must already be at the
        // first key of the message.
        long limit = stream.Position + length;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 8:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 18:
                      
                    instance.GuessId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 24:
                      
                    instance.SubmitDeadline = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 32:
                      
                    instance.DisplayMaxDelayMillis = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
    // message serializer
    public static void Serialize(Stream stream, SCWebGuessOpened instance) {
        MemoryStream stack = ProtocolParser.Stack.Pop();
    
      
        // Time is always written; a zero Time still costs its key byte and a one-byte varint.
        stream.WriteByte(0x08);
          
        ProtocolParser.WriteUInt64(stream, instance.Time);
          
        // GuessId is the only optional output here; a null id is omitted, so a reader sees the
        // field as absent.
        if (instance.GuessId != null) {
            stream.WriteByte(0x12);
              
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.GuessId));
        }
      
        // 0x18 is field 3 and 0x20 is field 4, both varints, matching reader cases 24 and 32.
        stream.WriteByte(0x18);
          
        ProtocolParser.WriteUInt64(stream, instance.SubmitDeadline);
      
        stream.WriteByte(0x20);
          
        ProtocolParser.WriteUInt64(stream, instance.DisplayMaxDelayMillis);
      
        ProtocolParser.Stack.Push(stack);
    }
    
    /// <summary>
    /// Returns the unprefixed encoding. Under standard varint encoding, an instance with zero
    /// numbers and a null GuessId gives 6 bytes: three keys, each followed by a zero byte.
    /// </summary>
    public static byte[] SerializeToBytes(SCWebGuessOpened instance) {
        using (var ms = new System.IO.MemoryStream()) {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    
    /// <summary>
    /// Writes the payload's byte count first, then the payload, as DeserializeLengthDelimited reads
    /// it.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, SCWebGuessOpened instance) {
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }
          
  }
    
      
  /// <summary>
  /// Has the same layout as SCWebGuessOpened without SubmitDeadline. DisplayMaxDelayMillis moves to
  /// field 3, so key byte 24 fills a different property in the two classes.
  /// </summary>
  public class SCWebGuessClosed {
    	  
    public ulong Time { get; set; }
    	  
    public string GuessId { get; set; }
    	  
    public ulong DisplayMaxDelayMillis { get; set; }
    	  
    // message deserializer
    public static SCWebGuessClosed Deserialize(Stream stream) {
        // Reads to the end of the stream, treating everything left as one message.
        SCWebGuessClosed instance = new SCWebGuessClosed();
        Deserialize(stream, instance);
        return instance;
    }
            
    public static SCWebGuessClosed DeserializeLengthDelimited(Stream stream) {
        SCWebGuessClosed instance = new SCWebGuessClosed();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static SCWebGuessClosed DeserializeLength(Stream stream, int length) {
        SCWebGuessClosed instance = new SCWebGuessClosed();
        DeserializeLength(stream, length, instance);
        return instance;
    }
    
    public static SCWebGuessClosed Deserialize(byte[] buffer) {
        SCWebGuessClosed instance = new SCWebGuessClosed();
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    public static SCWebGuessClosed Deserialize(byte[] buffer, SCWebGuessClosed instance) {
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    /// <summary>
    /// No property is reset before reading, so reusing an instance keeps any field the new input
    /// lacks.
    /// </summary>
    public static SCWebGuessClosed Deserialize(Stream stream, SCWebGuessClosed instance) {
        while (true) {
            int keyByte = stream.ReadByte();
            if (keyByte == -1) {
                break;
            }
            
            switch (keyByte) {
                case 8:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 18:
                      
                    instance.GuessId = ProtocolParser.ReadString(stream);
                  
                    break;
                // Key byte 24 is field 3 as a varint; in this class it fills
                // DisplayMaxDelayMillis.
                case 24:
                      
                    instance.DisplayMaxDelayMillis = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
        
    public static SCWebGuessClosed DeserializeLengthDelimited(Stream stream, SCWebGuessClosed instance) {
        // The stop position is the prefix value plus the position after the prefix; reading must
        // end there exactly.
        long limit = ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            // Data that ends before the declared length is treated as an error, not as the end of
            // the message.
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 8:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 18:
                      
                    instance.GuessId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 24:
                      
                    instance.DisplayMaxDelayMillis = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    public static SCWebGuessClosed DeserializeLength(Stream stream, int length, SCWebGuessClosed instance) {
        // Example: with Position 40 and length 8, fields are read until Position is exactly 48;
        // overrunning 48 throws.
        long limit = stream.Position + length;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 8:
                      
                    instance.Time = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                case 18:
                      
                    instance.GuessId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 24:
                      
                    instance.DisplayMaxDelayMillis = ProtocolParser.ReadUInt64(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
    // message serializer
    public static void Serialize(Stream stream, SCWebGuessClosed instance) {
        MemoryStream stack = ProtocolParser.Stack.Pop();
    
      
        // Fields are written in the order 1, 2, 3, and Time and DisplayMaxDelayMillis are always
        // present.
        stream.WriteByte(0x08);
          
        ProtocolParser.WriteUInt64(stream, instance.Time);
          
        // A null GuessId is left out entirely, so no key 0x12 appears in the output.
        if (instance.GuessId != null) {
            stream.WriteByte(0x12);
              
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.GuessId));
        }
      
        stream.WriteByte(0x18);
          
        // Written under key 0x18 as field 3, whereas in SCWebGuessOpened 0x18 carries
        // SubmitDeadline.
        ProtocolParser.WriteUInt64(stream, instance.DisplayMaxDelayMillis);
      
        ProtocolParser.Stack.Push(stack);
    }
    
    /// <summary>
    /// Returns the unprefixed bytes that Deserialize(byte[]) accepts.
    /// </summary>
    public static byte[] SerializeToBytes(SCWebGuessClosed instance) {
        using (var ms = new System.IO.MemoryStream()) {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    
    /// <summary>
    /// Adds a varint length in front so the message can be followed by others in the same stream.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, SCWebGuessClosed instance) {
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }
          
  }
    
      
  /// <summary>
  /// Two fields: the string RideId as field 1 and the 32-bit varint RequestMaxDelayMillis as field
  /// 2.
  /// </summary>
  public class SCWebRideChanged {

    public string RideId { get; set; }
    
    public uint RequestMaxDelayMillis { get; set; }
    	  
    // message deserializer
    public static SCWebRideChanged Deserialize(Stream stream) {
        // Reads to the end of the stream; an empty stream gives a null RideId and a zero
        // RequestMaxDelayMillis.
        SCWebRideChanged instance = new SCWebRideChanged();
        Deserialize(stream, instance);
        return instance;
    }
            
    public static SCWebRideChanged DeserializeLengthDelimited(Stream stream) {
        SCWebRideChanged instance = new SCWebRideChanged();
        DeserializeLengthDelimited(stream, instance);
        return instance;
    }
    
    public static SCWebRideChanged DeserializeLength(Stream stream, int length) {
        SCWebRideChanged instance = new SCWebRideChanged();
        DeserializeLength(stream, length, instance);
        return instance;
    }
    
    public static SCWebRideChanged Deserialize(byte[] buffer) {
        SCWebRideChanged instance = new SCWebRideChanged();
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    public static SCWebRideChanged Deserialize(byte[] buffer, SCWebRideChanged instance) {
        using (var ms = new System.IO.MemoryStream(buffer))
            Deserialize(ms, instance);
        return instance;
    }
    
    /// <summary>
    /// Unbounded reader. The last occurrence of each field wins, and unknown fields are skipped.
    /// </summary>
    public static SCWebRideChanged Deserialize(Stream stream, SCWebRideChanged instance) {
        while (true) {
            int keyByte = stream.ReadByte();
            if (keyByte == -1) {
                break;
            }
            
            switch (keyByte) {
                case 10:
                      
                    instance.RideId = ProtocolParser.ReadString(stream);
                  
                    break;
                // 16 is (2 << 3) | 0, field 2 as a varint. It is read with ReadUInt32 to fit the
                // uint property.
                case 16:
                      
                    instance.RequestMaxDelayMillis = ProtocolParser.ReadUInt32(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
        
    public static SCWebRideChanged DeserializeLengthDelimited(Stream stream, SCWebRideChanged instance) {
        // The prefix gives the message size in bytes, counted from the position just after the
        // prefix.
        long limit = ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            // Reaching the end of data inside the declared size throws rather than returning a
            // partial message.
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 10:
                      
                    instance.RideId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 16:
                      
                    instance.RequestMaxDelayMillis = ProtocolParser.ReadUInt32(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    public static SCWebRideChanged DeserializeLength(Stream stream, int length, SCWebRideChanged instance) {
        // Stops exactly length bytes after the position on entry and throws if a field runs past
        // that point.
        long limit = stream.Position + length;
        while (true) {
            if (stream.Position >= limit) {
                if (stream.Position == limit) {
                    break;
                } else {
                    throw new ProtocolBufferException ("Read past max limit");
                }
            }
            
            int keyByte = stream.ReadByte();
            if (keyByte == -1) throw new EndOfStreamException();
            switch (keyByte) {
                case 10:
                      
                    instance.RideId = ProtocolParser.ReadString(stream);
                  
                    break;
                case 16:
                      
                    instance.RequestMaxDelayMillis = ProtocolParser.ReadUInt32(stream);
                  
                    break;
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    switch (key.Field) {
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
    
    // message serializer
    public static void Serialize(Stream stream, SCWebRideChanged instance) {
        MemoryStream stack = ProtocolParser.Stack.Pop();
        // 0x0a is field 1 length-delimited; a null RideId writes nothing for this field.
        if (instance.RideId != null) {
            stream.WriteByte(0x0a);
              
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.RideId));
        }
          
        // RequestMaxDelayMillis is always written under key 0x10, even when zero.
        stream.WriteByte(0x10);
          
        ProtocolParser.WriteUInt32(stream, instance.RequestMaxDelayMillis);
      
        ProtocolParser.Stack.Push(stack);
    }
    
    /// <summary>
    /// Returns the message without a length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(SCWebRideChanged instance) {
        using (var ms = new System.IO.MemoryStream()) {
            Serialize(ms, instance);
            return ms.ToArray();
        }
    }
    
    /// <summary>
    /// Writes the byte count and then the bytes, the form DeserializeLengthDelimited reads back.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, SCWebRideChanged instance) {
        byte[] buffer = SerializeToBytes(instance);
        ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
    }
          
  }
}
