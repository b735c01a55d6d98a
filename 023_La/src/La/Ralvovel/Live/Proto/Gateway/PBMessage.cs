/*
 * Reads and writes four gateway notification messages in the Protocol Buffers wire format, using
 * the SilentOrbit ProtocolParser helpers for varints, keys and skipping. Each class pairs plain
 * auto-properties with static Deserialize overloads that funnel into three core readers: read to
 * end of stream, read up to a varint length prefix, or read a caller-given length. Each reader
 * dispatches on the raw key byte, assigns scalars directly, merges nested messages into any object
 * already present, and skips unknown fields. Serialize writes fields in ascending field-number
 * order and borrows a scratch MemoryStream from ProtocolParser.Stack to measure nested messages
 * before writing them. SerializeToBytes and SerializeLengthDelimited build on Serialize, and their
 * output is what the matching Deserialize and DeserializeLengthDelimited readers expect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// Message with varint fields 1 (Owid) and 4 (Status) and length-delimited nested messages in
    /// fields 2 (RoomAttr) and 3 (User); Serialize requires both nested objects to be non-null.
    /// </summary>
    public class ManagerNotify
    {
        
        #region Properties

        /// <summary>
        /// Field 1; sent as a varint of the value widened to ulong, so a negative int becomes a
        /// ten-byte varint that the reader truncates back to the same int (for example -1
        /// round-trips as 0xFFFFFFFFFFFFFFFF and then -1).
        /// </summary>
        public int Owid { get; set; }
        
        /// <summary>
        /// Field 2; when decoding into an instance that already holds an object here, the new bytes
        /// are merged into that object instead of replacing it.
        /// </summary>
        public RoomAttr RoomAttr { get; set; }
        
        /// <summary>
        /// Field 3; merged the same way as RoomAttr when decoding into an existing instance.
        /// </summary>
        public User User { get; set; }
        
        /// <summary>
        /// Field 4; always written, even when it is 0.
        /// </summary>
        public int Status { get; set; }
        
        #endregion
        

        
        
        
        
        #region Serialize and DeSerialize

        /// <summary>
        /// Reads until the stream returns end of data, so the stream must hold exactly this one
        /// message with no length prefix and nothing after it.
        /// </summary>
        public static ManagerNotify Deserialize(Stream stream)
        {
            ManagerNotify instance = new ManagerNotify();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count in front of the message, as written by
        /// SerializeLengthDelimited, and leaves the stream just past those bytes.
        /// </summary>
        public static ManagerNotify DeserializeLengthDelimited(Stream stream)
        {
            ManagerNotify instance = new ManagerNotify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// For callers that already know the message size from elsewhere and have no prefix in the
        /// stream.
        /// </summary>
        public static ManagerNotify DeserializeLength(Stream stream, int length)
        {
            ManagerNotify instance = new ManagerNotify();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// The MemoryStream wraps the whole buffer and is disposed after reading; every byte of the
        /// buffer is treated as part of one message.
        /// </summary>
        public static ManagerNotify Deserialize(byte[] buffer)
        {
            ManagerNotify instance = new ManagerNotify();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills a caller-supplied instance, so fields missing from the buffer keep their earlier
        /// values and nested messages are merged.
        /// </summary>
        public static ManagerNotify Deserialize(byte[] buffer, ManagerNotify instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Core read-to-end decoder; a clean end of stream between fields is the only normal exit,
        /// and the partly filled instance is returned with whatever fields were seen.
        /// </summary>
        public static ManagerNotify Deserialize(Stream stream, ManagerNotify instance)
        {
            while (true)
            {
                // The first key byte is enough to pick a known field because every field here has
                // a number below 16, so its whole key fits in one byte.
                int keyByte = stream.ReadByte();
                // Ending here is not an error: it marks the end of the message in this unbounded
                // mode.
                if (keyByte == -1)
                    break;
                
                switch (keyByte)
                 {
                    
                    // Key 8 is field 1 with wire type 0 (varint): (1 << 3) | 0.
                    case 8:
                        
                        // If the key repeats, the last value wins, as the Protocol Buffers format
                        // requires for scalars.
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    // Key 18 is field 2 with wire type 2 (length-delimited): (2 << 3) | 2.
                    case 18:
                        
                        // Nested messages use their own length-delimited reader, which consumes
                        // the length prefix and stops at its end, so the outer loop resumes at the
                        // next key.
                        if (instance.RoomAttr == null)
                            instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                        break;
                     
                    // Key 26 is field 3 with wire type 2: (3 << 3) | 2.
                    case 26:
                        
                        if (instance.User == null)
                            instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
                        break;
                     
                    // Key 32 is field 4 with wire type 0: (4 << 3) | 0.
                    case 32:
                        
                        instance.Status = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                        // Any other byte starts an unknown field, or a known field sent with an
                        // unexpected wire type; it is decoded as a full key so that it can be
                        // skipped.
                        default:
                         // ReadKey takes the byte already consumed and reads any further key
                         // bytes, so multi-byte keys for field numbers of 16 or more stay aligned.
                         Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                         switch (key.Field)
                         {
                             // Field number 0 is never valid in the format, so it means the reader
                             // is out of step with the data; continuing would misread everything
                             // after it.
                             case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                             default:
                                // Skipping by wire type keeps unknown or newer fields from
                                // breaking the parse; their contents are dropped and not kept on
                                // the instance.
                                ProtocolParser.SkipKey(stream, key);
                                break;
                         }
                        break;
                 }
            }
            return instance;
        }
        
        /// <summary>
        /// Bounded decoder: the message ends at a byte count given by a varint prefix rather than
        /// at end of stream, which lets it sit inside a larger stream or an outer message.
        /// </summary>
        public static ManagerNotify DeserializeLengthDelimited(Stream stream, ManagerNotify instance)
        {
            // The prefix is a varint byte count of the body that follows; the stream must support
            // reading Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            // Turns the count into an absolute end offset: for example, a one-byte prefix of 5
            // read at offset 10 leaves Position at 11, so the limit is 16.
            limit += stream.Position;
            // Runs while bytes remain in this message's range, so a zero-length prefix yields an
            // instance with every field left as it was.
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Inside a length-bounded message, running out of data means the stream was cut
                // short, so it fails instead of returning a partial object.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                
                switch (keyByte)
                 {
                    
                    case 8:
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.RoomAttr == null)
                            instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                        break;
                     
                    case 26:
                        
                        if (instance.User == null)
                            instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
                        break;
                     
                    case 32:
                        
                        instance.Status = (int)ProtocolParser.ReadUInt64(stream);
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
            
            // A field whose bytes run past the limit leaves Position beyond it; that overrun is
            // reported instead of silently using bytes from the next message.
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Same loop and checks as the prefixed reader, but the caller supplies the byte count, so
        /// no prefix is read.
        /// </summary>
        public static ManagerNotify DeserializeLength(Stream stream, int length, ManagerNotify instance)
        {
            // Limit is absolute from the current position; a length of 0 reads nothing and returns
            // the instance unchanged.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                
                switch (keyByte)
                 {
                    
                    case 8:
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.RoomAttr == null)
                            instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                        break;
                     
                    case 26:
                        
                        if (instance.User == null)
                            instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
                        break;
                     
                    case 32:
                        
                        instance.Status = (int)ProtocolParser.ReadUInt64(stream);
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
            
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Writes the body with no length prefix, field by field in ascending number order; scalars
        /// are always written, so a default message still produces bytes such as 8, 0 for Owid.
        /// </summary>
        public static void Serialize(Stream stream, ManagerNotify instance)
        {
        	// Borrows a shared scratch stream, because a nested message's length prefix has to be
        	// written before its bytes and the size is only known after they are produced.
        	var data = ProtocolParser.Stack.Pop();
            
            
            // Key byte for field 1 as a varint, matching case 8 in the readers.
            stream.WriteByte(8);
            // The int is widened to ulong first, so negative values take ten varint bytes; the
            // readers undo this with an (int) cast.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
             
            // Both nested fields are required on write, although the readers accept messages
            // without them.
            if (instance.RoomAttr == null)
                throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
            // Key byte for field 2 as length-delimited, matching case 18 in the readers.
            stream.WriteByte(18);
            // Clears the scratch stream before each nested write so bytes from an earlier use are
            // not counted or copied.
            data.SetLength(0);
            La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(data, instance.RoomAttr);
            // The nested message's encoded size becomes its length prefix: for example, 3 bytes of
            // RoomAttr give the output 18, 3, followed by those 3 bytes.
            uint RoomAttrSize = (uint)data.Length;
            ProtocolParser.WriteUInt32(stream, RoomAttrSize);
            // WriteTo copies the whole scratch content to the output, so the bytes written match
            // the size written just before them.
            data.WriteTo(stream);
                
            if (instance.User == null)
           		throw new ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(26);
            // The same scratch stream is reused for User; the reset here is what keeps the
            // RoomAttr bytes from being repeated.
            data.SetLength(0);
            La.Ralvovel.Live.Proto.Gateway.User.Serialize(data, instance.User);
            uint UserSize = (uint)data.Length;
            ProtocolParser.WriteUInt32(stream, UserSize);
            data.WriteTo(stream);

            
            // Key byte for field 4 as a varint, matching case 32 in the readers.
            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
            
            // Returns the scratch stream to the shared stack so later Serialize calls can reuse
            // it.
            ProtocolParser.Stack.Push(data);
        }

        /// <summary>
        /// Builds the unprefixed body in a new MemoryStream; the result is what Deserialize(byte[])
        /// reads back.
        /// </summary>
        public static byte[] SerializeToBytes(ManagerNotify instance)
        {
            using (var ms = new MemoryStream())
            {
            	Serialize(ms, instance);
            	return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes a varint byte count and then the body, the layout that DeserializeLengthDelimited
        /// reads.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, ManagerNotify instance)
        {
            // The whole body is built first because its length must be written before it.
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }

        #endregion
        

    }
    
    /// <summary>
    /// Message with varint field 1 (Owid) and a required nested message in field 2 (LiveData); its
    /// readers and writers follow the same pattern as ManagerNotify.
    /// </summary>
    public class RoomUpdateNotify
    {
        
        #region Properties

        /// <summary>
        /// Field 1; written as a widened ulong varint and read back with an (int) cast, so negative
        /// values round-trip.
        /// </summary>
        public int Owid { get; set; }
        
        /// <summary>
        /// Field 2; decoding into an existing instance merges into the object already here.
        /// </summary>
        public LiveData LiveData { get; set; }
        
        #endregion
        

        
        
        
        
        #region Serialize and DeSerialize

        /// <summary>
        /// Unprefixed read that runs to end of stream, so the stream must contain only this
        /// message.
        /// </summary>
        public static RoomUpdateNotify Deserialize(Stream stream)
        {
            RoomUpdateNotify instance = new RoomUpdateNotify();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint length prefix and then exactly that many bytes.
        /// </summary>
        public static RoomUpdateNotify DeserializeLengthDelimited(Stream stream)
        {
            RoomUpdateNotify instance = new RoomUpdateNotify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static RoomUpdateNotify DeserializeLength(Stream stream, int length)
        {
            RoomUpdateNotify instance = new RoomUpdateNotify();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static RoomUpdateNotify Deserialize(byte[] buffer)
        {
            RoomUpdateNotify instance = new RoomUpdateNotify();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static RoomUpdateNotify Deserialize(byte[] buffer, RoomUpdateNotify instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Read-to-end loop: key 8 sets Owid, key 18 merges or creates LiveData, and all other keys
        /// are decoded in full and skipped, with field 0 rejected.
        /// </summary>
        public static RoomUpdateNotify Deserialize(Stream stream, RoomUpdateNotify instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                switch (keyByte)
                 {
                    
                    case 8:
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        // The nested reader consumes its own length prefix and body, which leaves
                        // the stream at the next outer key.
                        if (instance.LiveData == null)
                            instance.LiveData = La.Ralvovel.Live.Proto.Gateway.LiveData.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.LiveData.DeserializeLengthDelimited(stream, instance.LiveData);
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
        /// The prefix gives the body size; the loop stops at that absolute offset and fails on
        /// early end of data or on a field that runs past it.
        /// </summary>
        public static RoomUpdateNotify DeserializeLengthDelimited(Stream stream, RoomUpdateNotify instance)
        {
            long limit = ProtocolParser.ReadUInt32(stream);
            // For example, a prefix read as 20 that ends at offset 4 gives a limit of 24.
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                
                switch (keyByte)
                 {
                    
                    case 8:
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.LiveData == null)
                            instance.LiveData = La.Ralvovel.Live.Proto.Gateway.LiveData.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.LiveData.DeserializeLengthDelimited(stream, instance.LiveData);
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
            
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Same bounded loop, with the byte count passed in rather than read from the stream.
        /// </summary>
        public static RoomUpdateNotify DeserializeLength(Stream stream, int length, RoomUpdateNotify instance)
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
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.LiveData == null)
                            instance.LiveData = La.Ralvovel.Live.Proto.Gateway.LiveData.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.LiveData.DeserializeLengthDelimited(stream, instance.LiveData);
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
            
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Writes Owid and then the length-prefixed LiveData, using the shared scratch stream to
        /// measure LiveData first.
        /// </summary>
        public static void Serialize(Stream stream, RoomUpdateNotify instance)
        {
        	var data = ProtocolParser.Stack.Pop();
            
            
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
             
            // LiveData is required on write, and the error is raised before anything for field 2
            // is written, although Owid is already in the stream.
            if (instance.LiveData == null)
           		throw new ProtocolBufferException("LiveData is required by the proto specification.");
            stream.WriteByte(18);
            // Clears any leftover scratch bytes so the measured length covers only LiveData.
            data.SetLength(0);
            La.Ralvovel.Live.Proto.Gateway.LiveData.Serialize(data, instance.LiveData);
            uint LiveDataSize = (uint)data.Length;
            ProtocolParser.WriteUInt32(stream, LiveDataSize);
            data.WriteTo(stream);
                
            // Gives the scratch stream back for reuse by later serializations.
            ProtocolParser.Stack.Push(data);
        }

        /// <summary>
        /// Produces the unprefixed body bytes that Deserialize(byte[]) expects.
        /// </summary>
        public static byte[] SerializeToBytes(RoomUpdateNotify instance)
        {
            using (var ms = new MemoryStream())
            {
            	Serialize(ms, instance);
            	return ms.ToArray();
            }
        }

        /// <summary>
        /// Length prefix followed by the body, matching DeserializeLengthDelimited.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, RoomUpdateNotify instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }

        #endregion
        

    }
    
    /// <summary>
    /// Message with varint fields 1 (Owid) and 3 (Uid) and a required nested RoomAttr in field 2.
    /// </summary>
    public class RoomGuardNotify
    {
        
        #region Properties

        /// <summary>
        /// Field 1; a negative value is written as ten varint bytes and truncated back on read.
        /// </summary>
        public int Owid { get; set; }
        
        /// <summary>
        /// Field 2; merged into any existing object when decoding into a supplied instance.
        /// </summary>
        public RoomAttr RoomAttr { get; set; }
        
        /// <summary>
        /// Field 3 as a varint; always written, even when it is 0.
        /// </summary>
        public int Uid { get; set; }
        
        #endregion
        

        
        
        
        
        #region Serialize and DeSerialize

        /// <summary>
        /// Unprefixed read-to-end entry point; bytes after the message in the same stream would be
        /// read as more fields.
        /// </summary>
        public static RoomGuardNotify Deserialize(Stream stream)
        {
            RoomGuardNotify instance = new RoomGuardNotify();
            Deserialize(stream, instance);
            return instance;
        }

        public static RoomGuardNotify DeserializeLengthDelimited(Stream stream)
        {
            RoomGuardNotify instance = new RoomGuardNotify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static RoomGuardNotify DeserializeLength(Stream stream, int length)
        {
            RoomGuardNotify instance = new RoomGuardNotify();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static RoomGuardNotify Deserialize(byte[] buffer)
        {
            RoomGuardNotify instance = new RoomGuardNotify();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static RoomGuardNotify Deserialize(byte[] buffer, RoomGuardNotify instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Read-to-end loop; unlike ManagerNotify, field 3 here is a varint, so it is matched on
        /// key 24 rather than 26.
        /// </summary>
        public static RoomGuardNotify Deserialize(Stream stream, RoomGuardNotify instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                switch (keyByte)
                 {
                    
                    case 8:
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.RoomAttr == null)
                            instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                        break;
                     
                    // Key 24 is field 3 with wire type 0: (3 << 3) | 0.
                    case 24:
                        
                        // Wider values are cut to their low 32 bits by the cast, which is what
                        // restores negative ints written as sign-extended ulongs.
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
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
        /// Reads the varint byte count, then decodes fields until that absolute offset, failing if
        /// the data ends early or a field crosses the boundary.
        /// </summary>
        public static RoomGuardNotify DeserializeLengthDelimited(Stream stream, RoomGuardNotify instance)
        {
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
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.RoomAttr == null)
                            instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                        break;
                     
                    // The same field-3 varint key as in the unbounded reader.
                    case 24:
                        
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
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
            
            // An overrun here means the last field read extended beyond the declared size.
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Bounded by the caller's length rather than a prefix; the stream must allow reading
        /// Position.
        /// </summary>
        public static RoomGuardNotify DeserializeLength(Stream stream, int length, RoomGuardNotify instance)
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
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 18:
                        
                        if (instance.RoomAttr == null)
                            instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                        else
                            La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                        break;
                     
                    case 24:
                        
                        instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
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
            
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Field order on the wire is Owid, the length-prefixed RoomAttr, then Uid, which the
        /// readers accept in any order.
        /// </summary>
        public static void Serialize(Stream stream, RoomGuardNotify instance)
        {
        	// The scratch stream is needed only for measuring RoomAttr, but it is taken at the
        	// start and returned at the end.
        	var data = ProtocolParser.Stack.Pop();
            
            
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
             
            // RoomAttr is required on write; the check comes after Owid has already been written
            // to the output.
            if (instance.RoomAttr == null)
                throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
            stream.WriteByte(18);
            // Resets the scratch stream so its length covers only the RoomAttr bytes.
            data.SetLength(0);
            La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(data, instance.RoomAttr);
            uint RoomAttrSize = (uint)data.Length;
            ProtocolParser.WriteUInt32(stream, RoomAttrSize);
            data.WriteTo(stream);

            
            // Key byte for field 3 as a varint, matching case 24 in the readers.
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
            
            // Returns the scratch stream to the shared stack for later use.
            ProtocolParser.Stack.Push(data);
        }

        public static byte[] SerializeToBytes(RoomGuardNotify instance)
        {
            using (var ms = new MemoryStream())
            {
            	Serialize(ms, instance);
            	return ms.ToArray();
            }
        }

        /// <summary>
        /// Body built in full first so its varint length can go in front of it.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, RoomGuardNotify instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }

        #endregion
        

    }
    
    /// <summary>
    /// Message made only of two varint fields, 1 (Owid) and 2 (Type), with no nested messages and
    /// nothing required.
    /// </summary>
    public class AnchorLiveStatusNotify
    {
        
        #region Properties

        /// <summary>
        /// Field 1; written even when 0, as the bytes 8, 0.
        /// </summary>
        public int Owid { get; set; }
        
        /// <summary>
        /// Field 2; carried as a varint and truncated back to int on read.
        /// </summary>
        public int Type { get; set; }
        
        #endregion
        

        
        
        
        
        #region Serialize and DeSerialize

        /// <summary>
        /// Reads every field up to end of stream; an empty stream gives an instance with both
        /// fields at 0.
        /// </summary>
        public static AnchorLiveStatusNotify Deserialize(Stream stream)
        {
            AnchorLiveStatusNotify instance = new AnchorLiveStatusNotify();
            Deserialize(stream, instance);
            return instance;
        }

        public static AnchorLiveStatusNotify DeserializeLengthDelimited(Stream stream)
        {
            AnchorLiveStatusNotify instance = new AnchorLiveStatusNotify();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static AnchorLiveStatusNotify DeserializeLength(Stream stream, int length)
        {
            AnchorLiveStatusNotify instance = new AnchorLiveStatusNotify();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static AnchorLiveStatusNotify Deserialize(byte[] buffer)
        {
            AnchorLiveStatusNotify instance = new AnchorLiveStatusNotify();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static AnchorLiveStatusNotify Deserialize(byte[] buffer, AnchorLiveStatusNotify instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Read-to-end loop with two known keys; any other key is skipped, and field 0 aborts the
        /// read.
        /// </summary>
        public static AnchorLiveStatusNotify Deserialize(Stream stream, AnchorLiveStatusNotify instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                switch (keyByte)
                 {
                    
                    case 8:
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    // Key 16 is field 2 with wire type 0: (2 << 3) | 0.
                    case 16:
                        
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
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
        /// The length prefix bounds this message; bytes after the limit are left for the caller.
        /// </summary>
        public static AnchorLiveStatusNotify DeserializeLengthDelimited(Stream stream, AnchorLiveStatusNotify instance)
        {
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
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    // Same field-2 varint key as in the unbounded reader.
                    case 16:
                        
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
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
            
            // Reports an overrun when the last varint extends past the declared size.
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Bounded by a caller-given length; the loop and the end checks are the same as in the
        /// prefixed reader.
        /// </summary>
        public static AnchorLiveStatusNotify DeserializeLength(Stream stream, int length, AnchorLiveStatusNotify instance)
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
                        
                        instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                     
                    case 16:
                        
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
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
            
            if (stream.Position != limit) 
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Writes both varint fields in order; with no nested messages, nothing can fail for
        /// missing fields.
        /// </summary>
        public static void Serialize(Stream stream, AnchorLiveStatusNotify instance)
        {
        	// The borrowed scratch stream is not written to here; it is only taken and returned.
        	var data = ProtocolParser.Stack.Pop();
            
            
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
             
            // Key byte for field 2 as a varint; for example, Owid 1 and Type 2 encode to the four
            // bytes 8, 1, 16, 2.
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
            
            // Returns the borrowed scratch stream to the shared stack.
            ProtocolParser.Stack.Push(data);
        }

        /// <summary>
        /// Serializes into a new MemoryStream and returns a copy of its bytes.
        /// </summary>
        public static byte[] SerializeToBytes(AnchorLiveStatusNotify instance)
        {
            using (var ms = new MemoryStream())
            {
            	Serialize(ms, instance);
            	return ms.ToArray();
            }
        }

        /// <summary>
        /// Varint length first, then the body bytes, the layout that DeserializeLengthDelimited
        /// reads.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, AnchorLiveStatusNotify instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }

        #endregion
        

    }

    

}
