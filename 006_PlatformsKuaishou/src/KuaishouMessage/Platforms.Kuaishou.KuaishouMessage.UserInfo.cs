/*
 * Reads and writes a user-profile message whose fields include an id, several strings, a flag and
 * two lists of nested PicUrl messages, using the protobuf wire format. It has the same three
 * reader loops as PicUrl: to the end of the stream, up to a varint length prefix, or up to a
 * caller-given length. Each nested picture is read with PicUrl.DeserializeLengthDelimited, which
 * stops at its own prefix, so the outer loop resumes right after it. Serialize borrows a
 * MemoryStream from ProtocolParser.Stack and uses it to measure each nested PicUrl before writing.
 * The file also declares the numeric enums of this message set.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace Platforms.Kuaishou.KuaishouMessage
{
    /// <summary>
    /// The properties map to wire fields 1 to 9 in declaration order. Strings stay null when they
    /// are absent. UserId and Verified default to 0 and false.
    /// </summary>
    public class UserInfo
    {
        
        public ulong UserId { get; set; }
        
        public string UserName { get; set; }
        
        public string UserGender { get; set; }
        
        public string UserText { get; set; }
        
        /// <summary>
        /// Field 5, repeated: every occurrence in the input appends one element.
        /// </summary>
        public List<PicUrl> HeadUrls { get; set; }
        
        /// <summary>
        /// Field 6 is a varint boolean. Serialize always writes it, even when it is false.
        /// </summary>
        public bool Verified { get; set; }
        
        public string SUserId { get; set; }
        
        /// <summary>
        /// Field 8, repeated, read and written the same way as HeadUrls.
        /// </summary>
        public List<PicUrl> HttpsHeadUrls { get; set; }
        
        public string KwaiId { get; set; }
        public static UserInfo Deserialize(Stream stream)
        {
            UserInfo instance = new UserInfo();
            Deserialize(stream, instance);
            return instance;
        }
        
        public static UserInfo DeserializeLengthDelimited(Stream stream)
        {
            UserInfo instance = new UserInfo();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        public static UserInfo DeserializeLength(Stream stream, int length)
        {
            UserInfo instance = new UserInfo();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        public static UserInfo Deserialize(byte[] buffer)
        {
            UserInfo instance = new UserInfo();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Parsing into an existing instance adds to its lists and never clears them, so reusing an
        /// instance accumulates pictures from earlier reads.
        /// </summary>
        public static UserInfo Deserialize(byte[] buffer, UserInfo instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        public static UserInfo Deserialize(Stream stream, UserInfo instance)
        {
            // The lists are created before reading so that the Add calls below never hit null.
            // Even an empty input returns two empty lists rather than null.
            if (instance.HeadUrls == null)
                instance.HeadUrls = new List<PicUrl>();
            if (instance.HttpsHeadUrls == null)
                instance.HttpsHeadUrls = new List<PicUrl>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                
                switch (keyByte)
                {
                    
                    // 8 = 1 << 3 | 0: field 1 with wire type 0 (varint).
                    case 8:
                        instance.UserId = ProtocolParser.ReadUInt64(stream);
                        break;
                    
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 26:
                        instance.UserGender = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 34:
                        instance.UserText = ProtocolParser.ReadString(stream);
                        break;
                    
                    // 42 = 5 << 3 | 2: field 5, length-delimited. The nested reader consumes the
                    // length prefix and exactly that many bytes.
                    case 42:
                        instance.HeadUrls.Add(PicUrl.DeserializeLengthDelimited(stream));
                        break;
                    
                    // 48 = 6 << 3 | 0: field 6 as a varint.
                    case 48:
                        instance.Verified = ProtocolParser.ReadBool(stream);
                        break;
                    
                    case 58:
                        instance.SUserId = ProtocolParser.ReadString(stream);
                        break;
                    
                    // 66 = 8 << 3 | 2: field 8, parsed exactly like field 5 but added to the other
                    // list.
                    case 66:
                        instance.HttpsHeadUrls.Add(PicUrl.DeserializeLengthDelimited(stream));
                        break;
                    
                    case 74:
                        instance.KwaiId = ProtocolParser.ReadString(stream);
                        break;
                    
                    // Keys of unknown fields, or keys longer than one byte, go to ReadKey. Field 0
                    // is rejected, and anything else is skipped by its wire type.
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
        
        public static UserInfo DeserializeLengthDelimited(Stream stream, UserInfo instance)
        {
            if (instance.HeadUrls == null)
                instance.HeadUrls = new List<PicUrl>();
            if (instance.HttpsHeadUrls == null)
                instance.HttpsHeadUrls = new List<PicUrl>();
            // The end offset is the prefix plus the position after reading it. For example, a
            // prefix of 30 read when Position becomes 2 gives an end offset of 32.
            long length = ProtocolParser.ReadUInt32(stream);
            length += stream.Position;
            while (stream.Position < length)
            {
                int keyByte = stream.ReadByte();
                // Running out of data before the declared end offset is an error in this bounded
                // form.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                
                
                switch (keyByte)
                {
                    
                    case 8:
                        instance.UserId = ProtocolParser.ReadUInt64(stream);
                        break;
                    
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 26:
                        instance.UserGender = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 34:
                        instance.UserText = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 42:
                        instance.HeadUrls.Add(PicUrl.DeserializeLengthDelimited(stream));
                        break;
                    
                    case 48:
                        instance.Verified = ProtocolParser.ReadBool(stream);
                        break;
                    
                    case 58:
                        instance.SUserId = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 66:
                        instance.HttpsHeadUrls.Add(PicUrl.DeserializeLengthDelimited(stream));
                        break;
                    
                    case 74:
                        instance.KwaiId = ProtocolParser.ReadString(stream);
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
            
            // If a nested PicUrl or a string overruns the declared size, Position passes the limit
            // and the message is rejected.
            if (stream.Position != length)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        public static UserInfo DeserializeLength(Stream stream, int length, UserInfo instance)
        {
            if (instance.HeadUrls == null)
                instance.HeadUrls = new List<PicUrl>();
            if (instance.HttpsHeadUrls == null)
                instance.HttpsHeadUrls = new List<PicUrl>();
            // A length of 0 returns the instance with only its lists initialized. A negative
            // length skips the loop and then fails the check below.
            long finalPosition = stream.Position + length;
            while (stream.Position < finalPosition)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                
                
                switch (keyByte)
                {
                    
                    case 8:
                        instance.UserId = ProtocolParser.ReadUInt64(stream);
                        break;
                    
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 26:
                        instance.UserGender = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 34:
                        instance.UserText = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 42:
                        instance.HeadUrls.Add(PicUrl.DeserializeLengthDelimited(stream));
                        break;
                    
                    case 48:
                        instance.Verified = ProtocolParser.ReadBool(stream);
                        break;
                    
                    case 58:
                        instance.SUserId = ProtocolParser.ReadString(stream);
                        break;
                    
                    case 66:
                        instance.HttpsHeadUrls.Add(PicUrl.DeserializeLengthDelimited(stream));
                        break;
                    
                    case 74:
                        instance.KwaiId = ProtocolParser.ReadString(stream);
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
        /// Fields are written in field-number order. Null strings and null lists are skipped, while
        /// UserId and Verified are written every time.
        /// </summary>
        public static void Serialize(Stream stream, UserInfo instance)
        {
            // Scratch buffer for the nested PicUrl bodies. It goes back to the shared stack at the
            // end of the method.
            var ms = ProtocolParser.Stack.Pop();
            // UserId is written even when it is 0, so a reader always sees field 1.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.UserId);
            if (instance.UserName != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserName));
            }
            
            if (instance.UserGender != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserGender));
            }
            
            if (instance.UserText != null)
            {
                stream.WriteByte(34);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserText));
            }
            
            if (instance.HeadUrls != null)
            {
                // Each element gets its own key byte 42, its own length and its own body. This is
                // the repeated layout the reader's case 42 expects.
                foreach (PicUrl instanceHeadUrls in instance.HeadUrls)
                {
                    stream.WriteByte(42);
                    // Reset so the length measured next counts only this element and none of the
                    // bytes from the previous one.
                    ms.SetLength(0);
                    PicUrl.Serialize(ms, instanceHeadUrls);
                    // The nested body must be fully written before its length is known, which is
                    // why the scratch buffer is needed and the length comes before the copied
                    // bytes.
                    uint lengthHeadUrls = (uint)ms.Length;
                    ProtocolParser.WriteUInt32(stream, lengthHeadUrls);
                    ms.WriteTo(stream);
                }
            }
            
            stream.WriteByte(48);
            ProtocolParser.WriteBool(stream, instance.Verified);
            if (instance.SUserId != null)
            {
                stream.WriteByte(58);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.SUserId));
            }
            
            if (instance.HttpsHeadUrls != null)
            {
                // Same element-by-element layout as HeadUrls, with key byte 66 for field 8.
                foreach (PicUrl instanceHttpsHeadUrls in instance.HttpsHeadUrls)
                {
                    stream.WriteByte(66);
                    ms.SetLength(0);
                    PicUrl.Serialize(ms, instanceHttpsHeadUrls);
                    uint lengthHttpsHeadUrls = (uint)ms.Length;
                    ProtocolParser.WriteUInt32(stream, lengthHttpsHeadUrls);
                    ms.WriteTo(stream);
                }
            }
            
            if (instance.KwaiId != null)
            {
                stream.WriteByte(74);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.KwaiId));
            }
            
            
            // Returning the scratch buffer lets later Serialize calls reuse it.
            ProtocolParser.Stack.Push(ms);
        }
        
        public static byte[] SerializeToBytes(UserInfo instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        /// <summary>
        /// Output matches what UserInfo.DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, UserInfo instance)
        {
            byte[] buffer = UserInfo.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
        
    }
    
    /// <summary>
    /// The explicit numbers skip 4, 5 and 7, so each member is identified by its value, not by its
    /// position.
    /// </summary>
    public enum ClientId
    {
        
        NONE = 0,
        
        IPHONE = 1,
        
        ANDROID = 2,
        
        WEB = 3,
        
        PC = 6,
        
        IPHONE_LIVE_MATE = 8,
        
        ANDROID_LIVE_MATE = 9,
    }
    
    /// <summary>
    /// UNKNOWN (0) and NONE (1) are separate values.
    /// </summary>
    public enum CompressionType
    {
        
        UNKNOWN = 0,
        
        NONE = 1,
        
        GZIP = 2,
        
        AES = 3,
    }
    
    public enum DisplayType
    {
        
        UNKNOWN_DISPLAY_TYPE = 0,
        
        COMMENT = 1,
        
        ALERT = 2,
        
        TOAST = 3,
    }
    
    /// <summary>
    /// BATCH_STAR_0 to BATCH_STAR_6 take the values 1 to 7, always one more than the suffix.
    /// </summary>
    public enum StyleType
    {
        
        UNKNOWN_STYLE = 0,
        
        BATCH_STAR_0 = 1,
        
        BATCH_STAR_1 = 2,
        
        BATCH_STAR_2 = 3,
        
        BATCH_STAR_3 = 4,
        
        BATCH_STAR_4 = 5,
        
        BATCH_STAR_5 = 6,
        
        BATCH_STAR_6 = 7,
    }
    
    public enum WebCommentFeedShowType
    {
        
        FEED_SHOW_UNKNOWN = 0,
        
        FEED_SHOW_NORMAL = 1,
        
        /// <summary>
        /// The value 2 is not declared between FEED_SHOW_NORMAL and FEED_HIDDEN.
        /// </summary>
        FEED_HIDDEN = 3,
    }
    
    public enum WebLiveAssistantType
    {
        
        UNKNOWN_ASSISTANT_TYPE = 0,
        
        SUPER = 1,
        
        JUNIOR = 2,
    }
    
    public enum WebPauseType
    {
        
        UNKNOWN_PAUSE_TYPE = 0,
        
        TELEPHONE = 1,
        
        SHARE = 2,
    }
    
    public enum WebRedPackCoverType
    {
        
        UNKNOWN_COVER_TYPE = 0,
        
        NORMAL_COVER = 1,
        
        PRETTY_COVER = 2,
    }
    
    public enum WebUserPauseType
    {
        
        UNKNOWN_USER_PAUSE_TYPE = 0,
        
        BACKGROUND = 1,
    }
    
}
