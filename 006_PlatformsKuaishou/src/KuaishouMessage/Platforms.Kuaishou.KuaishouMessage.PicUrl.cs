/*
 * Reads and writes a picture-address message with four optional text fields, using the protobuf
 * wire format through ProtocolParser. Each reader is one loop that has three ways to stop: the end
 * of the stream, a length prefix in the stream, or a byte count from the caller. The
 * single-argument and byte-array overloads create or wrap an instance and then call one of these
 * loops. Serialize writes the fields in ascending field order. SerializeLengthDelimited adds the
 * length prefix that DeserializeLengthDelimited expects, so the two calls form a matching pair.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace Platforms.Kuaishou.KuaishouMessage
{
    /// <summary>
    /// Each string property is field 1 to 4 on the wire. A property stays null when its field never
    /// appears in the input. When a field appears more than once, the last occurrence wins.
    /// </summary>
    public class PicUrl
    {
        
        public string Cdn { get; set; }
        
        public string Url { get; set; }
        
        public string UrlPattern { get; set; }
        
        public string Ip { get; set; }
        /// <summary>
        /// Consumes the whole stream as one message, so the stream must hold nothing after this
        /// message.
        /// </summary>
        public static PicUrl Deserialize(Stream stream)
        {
            PicUrl instance = new PicUrl();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count before the fields, as written by SerializeLengthDelimited.
        /// </summary>
        public static PicUrl DeserializeLengthDelimited(Stream stream)
        {
            PicUrl instance = new PicUrl();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Reads exactly length bytes starting at the current position, so the stream must support
        /// Position.
        /// </summary>
        public static PicUrl DeserializeLength(Stream stream, int length)
        {
            PicUrl instance = new PicUrl();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static PicUrl Deserialize(byte[] buffer)
        {
            PicUrl instance = new PicUrl();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Fills the given instance, so any field that is missing from the buffer keeps its earlier
        /// value.
        /// </summary>
        public static PicUrl Deserialize(byte[] buffer, PicUrl instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        public static PicUrl Deserialize(Stream stream, PicUrl instance)
        {
            // Only the end of the stream (ReadByte returning -1) ends this loop, so the end of a
            // message is never an error here.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                
                // A key byte is (field << 3) | wire type. For example, 10 = 1 << 3 | 2 is field 1
                // with wire type 2, length-delimited. This is why 18, 26 and 34 select fields 2, 3
                // and 4.
                switch (keyByte)
                {
                    
                    case 10:
                        instance.Cdn = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 18:
                        instance.Url = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 26:
                        instance.UrlPattern = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 34:
                        instance.Ip = ProtocolParser.ReadString(stream);
                        break;
                    
                    // Any other byte starts a key that ReadKey decodes: a field this class does
                    // not know, a field with another wire type, or a key longer than one byte.
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            
                            // Field number 0 can never be valid, so seeing it means the reader has
                            // lost its place in the stream.
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                // Unknown fields are skipped by their wire type, so a message with
                                // extra fields still parses.
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                    
                }
            }
            
            
            return instance;
        }
        
        public static PicUrl DeserializeLengthDelimited(Stream stream, PicUrl instance)
        {
            // The limit is the prefix plus the position after the prefix. For example, a prefix of
            // 20 read from offset 0 leaves Position at 1, so the limit is 21.
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (stream.Position < length)
            {
                int keyByte = stream.ReadByte();
                // If the stream ends before the limit is reached, the declared length was longer
                // than the data.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                
                
                switch (keyByte)
                {
                    
                    case 10:
                        instance.Cdn = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 18:
                        instance.Url = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 26:
                        instance.UrlPattern = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 34:
                        instance.Ip = ProtocolParser.ReadString(stream);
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
            
            // A string that runs past the limit moves Position beyond it. That message is rejected
            // here instead of being returned with bytes borrowed from whatever follows.
            if (stream.Position != length)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        public static PicUrl DeserializeLength(Stream stream, int length, PicUrl instance)
        {
            // With length 0 the loop never runs and the instance comes back unchanged. With a
            // negative length the loop is also skipped, but the check below then throws.
            long finalPosition = stream.Position + length;
            while (stream.Position < finalPosition)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                
                
                switch (keyByte)
                {
                    
                    case 10:
                        instance.Cdn = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 18:
                        instance.Url = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 26:
                        instance.UrlPattern = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 34:
                        instance.Ip = ProtocolParser.ReadString(stream);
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
            
            if (stream.Position != finalPosition)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Null properties are not written at all. An empty string is still written, so it stays
        /// distinct from null when read back. The Stack pop and push are paired, so the pooled
        /// stream is returned to the stack.
        /// </summary>
        public static void Serialize(Stream stream, PicUrl instance)
        {
            var ms = ProtocolParser.Stack.Pop();
            if (instance.Cdn != null)
            {
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Cdn));
            }
            
            if (instance.Url != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Url));
            }
            
            if (instance.UrlPattern != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UrlPattern));
            }
            
            if (instance.Ip != null)
            {
                stream.WriteByte(34);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Ip));
            }
            
            
            ProtocolParser.Stack.Push(ms);
        }
        
        /// <summary>
        /// Writes into a fresh MemoryStream, which gives the exact byte count that the length
        /// prefix needs.
        /// </summary>
        public static byte[] SerializeToBytes(PicUrl instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        /// <summary>
        /// Writes the length and then the bytes, which is the layout DeserializeLengthDelimited
        /// reads back.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, PicUrl instance)
        {
            byte[] buffer = PicUrl.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
        
    }
    
}
