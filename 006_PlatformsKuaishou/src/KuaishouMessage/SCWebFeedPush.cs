/*
 * Reads and writes one feed-push message in the protocol buffers wire format. The message holds
 * two display strings, two unsigned counters, two cursor strings and six repeated lists of nested
 * feed entries. There are three reading loops: one reads to the end of the stream, one reads a
 * varint length prefix first, and one reads a byte count the caller gives. All three dispatch on
 * the same single-byte field keys, and the byte[] and no-instance overloads route into them.
 * Serialize writes the fields in ascending field order, measuring each nested entry in a scratch
 * buffer borrowed from ProtocolParser.Stack before writing its length prefix, and pushes that
 * buffer back when done.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
namespace Platforms.Kuaishou.KuaishouMessage
{
    public class SCWebFeedPush
    {
        /// <summary>
        /// Field 1 is a length-delimited string (key byte 10 = 1 &lt;&lt; 3 | 2). It stays null
        /// when absent, and Serialize then leaves it out.
        /// </summary>
        public string DisplayWatchingCount { get; set; }
        public string DisplayLikeCount { get; set; }
        /// <summary>
        /// Field 3 is a varint (key 24 = 3 &lt;&lt; 3 | 0). It stays 0 when absent, and Serialize
        /// writes it even when it is 0.
        /// </summary>
        public ulong PendingLikeCount { get; set; }
        /// <summary>
        /// Field 4 is a varint (key 32). Like field 3, it is written even when it is 0.
        /// </summary>
        public ulong PushInterval { get; set; }
        /// <summary>
        /// Field 5 (key 42). Each occurrence on the wire appends one entry, so the list keeps
        /// stream order.
        /// </summary>
        public List<WebCommentFeed> CommentFeeds { get; set; }
        /// <summary>
        /// Field 6 (key 50) is a string. In field order it sits between the comment list and the
        /// combo-comment list.
        /// </summary>
        public string CommentCursor { get; set; }
        public List<WebComboCommentFeed> ComboCommentFeed { get; set; }
        /// <summary>
        /// Fields 8 and 9 (keys 66 and 74) are nested-entry lists filled one entry per occurrence.
        /// </summary>
        public List<WebLikeFeed> LikeFeeds { get; set; }
        public List<WebGiftFeed> GiftFeeds { get; set; }
        /// <summary>
        /// Field 10 (key 82) is a string that is overwritten on each occurrence.
        /// </summary>
        public string GiftCursor { get; set; }
        /// <summary>
        /// Fields 11 and 12 (keys 90 and 98) are appended to one entry per occurrence.
        /// </summary>
        public List<WebSystemNoticeFeed> SystemNoticeFeeds { get; set; }
        public List<WebShareFeed> ShareFeeds { get; set; }
    
        /// <summary>
        /// Creates a fresh instance and reads until the stream ends, so the stream must hold
        /// exactly this one message and nothing after it.
        /// </summary>
        public static SCWebFeedPush Deserialize(Stream stream)
        {
            SCWebFeedPush instance = new SCWebFeedPush();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count before the body and stops after that many bytes. This leaves
        /// the stream just past this message, so further data can follow.
        /// </summary>
        public static SCWebFeedPush DeserializeLengthDelimited(Stream stream)
        {
            SCWebFeedPush instance = new SCWebFeedPush();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// For a caller that already knows the body size and has consumed any prefix itself.
        /// </summary>
        public static SCWebFeedPush DeserializeLength(Stream stream, int length)
        {
            SCWebFeedPush instance = new SCWebFeedPush();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        /// <summary>
        /// Wraps the array in a MemoryStream, so the whole array is read as one unframed message.
        /// </summary>
        public static SCWebFeedPush Deserialize(byte[] buffer)
        {
            SCWebFeedPush instance = new SCWebFeedPush();
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Reads into an existing instance. Scalars and strings present in the buffer overwrite its
        /// values, and list entries are appended after the ones it already holds.
        /// </summary>
        public static SCWebFeedPush Deserialize(byte[] buffer, SCWebFeedPush instance)
        {
            using (var stream = new MemoryStream(buffer))
            	Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Unframed reader that loops until ReadByte returns -1. It ends normally only when the
        /// stream runs out at a key boundary.
        /// </summary>
        public static SCWebFeedPush Deserialize(Stream stream, SCWebFeedPush instance)
        {
            // Lists are created only when null, so a caller's existing lists are kept and added
            // to. This also lets the cases below call Add without null checks.
            if(instance.CommentFeeds == null)
            	instance.CommentFeeds = new List<WebCommentFeed>();
            if(instance.ComboCommentFeed == null)
            	instance.ComboCommentFeed = new List<WebComboCommentFeed>();
            if(instance.LikeFeeds == null)
            	instance.LikeFeeds = new List<WebLikeFeed>();
            if(instance.GiftFeeds == null)
            	instance.GiftFeeds = new List<WebGiftFeed>();
            if(instance.SystemNoticeFeeds == null)
            	instance.SystemNoticeFeeds = new List<WebSystemNoticeFeed>();
            if(instance.ShareFeeds == null)
            	instance.ShareFeeds = new List<WebShareFeed>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                // Known fields are matched on the whole first key byte. This works because every
                // field here is numbered 1 to 12 with a fixed wire type, so its key fits in one
                // byte; for example, field 5 as length-delimited is 5 << 3 | 2 = 42. Any other
                // byte falls to default, including a known field number with a different wire
                // type.
                switch (keyByte)
                {
                    default:
                    	{
                            // The already-consumed first byte is passed in, so ReadKey can finish
                            // decoding keys longer than one byte and split out the field number
                            // and wire type.
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                // Field number 0 never appears in valid protobuf data, so reaching
                                // it means the reader has lost its place.
                                case 0:
                                	throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    // Unknown fields are skipped according to their wire type and
                                    // not stored, so they are absent when this instance is
                                    // serialized again.
                                    ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                    	}
                    	break;
                    // Strings are assigned, not merged, so if field 1 appears twice the last value
                    // wins.
                    case 10: {
                    	instance.DisplayWatchingCount = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 18: {
                    	instance.DisplayLikeCount = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 24: {
                    	instance.PendingLikeCount = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 32: {
                    	instance.PushInterval = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    // Each nested entry carries its own length prefix, which the entry type's
                    // length-delimited reader consumes.
                    case 42: {
                    	instance.CommentFeeds.Add(WebCommentFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 50: {
                    	instance.CommentCursor = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 58: {
                    	instance.ComboCommentFeed.Add(WebComboCommentFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 66: {
                    	instance.LikeFeeds.Add(WebLikeFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 74: {
                    	instance.GiftFeeds.Add(WebGiftFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 82: {
                    	instance.GiftCursor = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 90: {
                    	instance.SystemNoticeFeeds.Add(WebSystemNoticeFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 98: {
                    	instance.ShareFeeds.Add(WebShareFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                }
            }
            return instance;
        }
        
        /// <summary>
        /// Same field handling as the unframed reader, but bounded by a length prefix read from the
        /// stream.
        /// </summary>
        public static SCWebFeedPush DeserializeLengthDelimited(Stream stream, SCWebFeedPush instance)
        {
            if(instance.CommentFeeds == null)
            	instance.CommentFeeds = new List<WebCommentFeed>();
            if(instance.ComboCommentFeed == null)
            	instance.ComboCommentFeed = new List<WebComboCommentFeed>();
            if(instance.LikeFeeds == null)
            	instance.LikeFeeds = new List<WebLikeFeed>();
            if(instance.GiftFeeds == null)
            	instance.GiftFeeds = new List<WebGiftFeed>();
            if(instance.SystemNoticeFeeds == null)
            	instance.SystemNoticeFeeds = new List<WebSystemNoticeFeed>();
            if(instance.ShareFeeds == null)
            	instance.ShareFeeds = new List<WebShareFeed>();
            // ReadUInt32 consumes the varint prefix first, so adding Position afterwards gives the
            // end offset of the body. For example, a one-byte prefix of 5 read at position 0
            // leaves Position at 1, giving a limit of 6. The stream must support Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Inside a declared length, end of stream means the data is truncated, so the
                // method throws instead of returning a partial message.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    default:
                    	{
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                	throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                    	}
                    	break;
                    case 10: {
                    	instance.DisplayWatchingCount = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 18: {
                    	instance.DisplayLikeCount = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 24: {
                    	instance.PendingLikeCount = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 32: {
                    	instance.PushInterval = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 42: {
                    	// If a nested entry's declared length extends beyond this message's limit,
                    	// the Position check after the loop reports it.
                    	instance.CommentFeeds.Add(WebCommentFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 50: {
                    	instance.CommentCursor = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 58: {
                    	instance.ComboCommentFeed.Add(WebComboCommentFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 66: {
                    	instance.LikeFeeds.Add(WebLikeFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 74: {
                    	instance.GiftFeeds.Add(WebGiftFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 82: {
                    	instance.GiftCursor = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 90: {
                    	instance.SystemNoticeFeeds.Add(WebSystemNoticeFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 98: {
                    	instance.ShareFeeds.Add(WebShareFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                }
            }
            // A value that runs over the limit leaves Position beyond it, which ends the loop.
            // This check turns that case into an error instead of silently taking bytes from
            // whatever follows.
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Uses the same bounded loop, but the limit comes from the caller instead of the stream. A
        /// length of 0 reads nothing, though null lists are still created.
        /// </summary>
        public static SCWebFeedPush DeserializeLength(Stream stream, int length, SCWebFeedPush instance)
        {
            if(instance.CommentFeeds == null)
            	instance.CommentFeeds = new List<WebCommentFeed>();
            if(instance.ComboCommentFeed == null)
            	instance.ComboCommentFeed = new List<WebComboCommentFeed>();
            if(instance.LikeFeeds == null)
            	instance.LikeFeeds = new List<WebLikeFeed>();
            if(instance.GiftFeeds == null)
            	instance.GiftFeeds = new List<WebGiftFeed>();
            if(instance.SystemNoticeFeeds == null)
            	instance.SystemNoticeFeeds = new List<WebSystemNoticeFeed>();
            if(instance.ShareFeeds == null)
            	instance.ShareFeeds = new List<WebShareFeed>();
            // The limit is computed from the current Position, so the stream must already sit at
            // the first key byte of the body.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    default:
                    	{
                            var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                	throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                    	}
                    	break;
                    case 10: {
                    	instance.DisplayWatchingCount = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 18: {
                    	instance.DisplayLikeCount = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 24: {
                    	instance.PendingLikeCount = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 32: {
                    	instance.PushInterval = ProtocolParser.ReadUInt64(stream);
                    	break;
                    }
                    case 42: {
                    	instance.CommentFeeds.Add(WebCommentFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 50: {
                    	instance.CommentCursor = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 58: {
                    	instance.ComboCommentFeed.Add(WebComboCommentFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 66: {
                    	instance.LikeFeeds.Add(WebLikeFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 74: {
                    	instance.GiftFeeds.Add(WebGiftFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 82: {
                    	instance.GiftCursor = ProtocolParser.ReadString(stream);
                    	break;
                    }
                    case 90: {
                    	instance.SystemNoticeFeeds.Add(WebSystemNoticeFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                    case 98: {
                    	instance.ShareFeeds.Add(WebShareFeed.DeserializeLengthDelimited(stream));
                    	break;
                    }
                }
            }
            if(stream.Position != limit)
            	throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        /// <summary>
        /// Writes fields in ascending field-number order. Null strings and null lists are skipped,
        /// and empty lists write nothing. The two ulong counters are always written, each as a key
        /// byte followed by a varint.
        /// </summary>
        public static void Serialize(Stream stream, SCWebFeedPush instance)
        {
            // The scratch buffer comes from a shared stack and is returned at the end of this
            // method.
            var mswp_stream = ProtocolParser.Stack.Pop();
            if(instance.DisplayWatchingCount != null)
            {
            	stream.WriteByte(10);
                // String fields are written as their UTF-8 bytes, so the length on the wire is a
                // byte count, not a character count.
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DisplayWatchingCount));
            }
            if(instance.DisplayLikeCount != null)
            {
            	stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DisplayLikeCount));
            }
            // Because this is written unconditionally, a default 0 still costs two bytes: key 24
            // and varint 0.
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, instance.PendingLikeCount);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, instance.PushInterval);
            if (instance.CommentFeeds != null)
            {
                foreach (var commentfeed_item in instance.CommentFeeds)
                {
                    // The key byte goes out first, but the length must come before the body. The
                    // body is therefore serialized into the scratch buffer to measure it.
                    stream.WriteByte(42);
                    // Clearing the buffer drops the previous entry's bytes; without this, lengths
                    // and contents would accumulate across entries.
                    mswp_stream.SetLength(0L);
                    WebCommentFeed.Serialize(mswp_stream, commentfeed_item);
                    // The buffered byte count becomes the varint length prefix that the entry's
                    // length-delimited reader expects.
                    uint key = (uint)mswp_stream.Length;
                    ProtocolParser.WriteUInt32(stream, key);
                    // WriteTo copies the measured body into the output right after its prefix.
                    mswp_stream.WriteTo(stream);
                }
            }
            if(instance.CommentCursor != null)
            {
            	stream.WriteByte(50);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.CommentCursor));
            }
            if (instance.ComboCommentFeed != null)
            {
                foreach (var commentfeed_item in instance.ComboCommentFeed)
                {
                    stream.WriteByte(58);
                    mswp_stream.SetLength(0L);
                    WebComboCommentFeed.Serialize(mswp_stream, commentfeed_item);
                    uint key = (uint)mswp_stream.Length;
                    ProtocolParser.WriteUInt32(stream, key);
                    mswp_stream.WriteTo(stream);
                }
            }
            // WebLikeFeed.Serialize pops its own scratch buffer, so the buffer held here is not
            // touched during the nested call.
            if (instance.LikeFeeds != null)
            {
                foreach (var profilehot_item in instance.LikeFeeds)
                {
                    stream.WriteByte(66);
                    mswp_stream.SetLength(0L);
                    WebLikeFeed.Serialize(mswp_stream, profilehot_item);
                    uint key = (uint)mswp_stream.Length;
                    ProtocolParser.WriteUInt32(stream, key);
                    mswp_stream.WriteTo(stream);
                }
            }
            if (instance.GiftFeeds != null)
            {
                foreach (var giftfeed_item in instance.GiftFeeds)
                {
                    stream.WriteByte(74);
                    mswp_stream.SetLength(0L);
                    WebGiftFeed.Serialize(mswp_stream, giftfeed_item);
                    uint key = (uint)mswp_stream.Length;
                    ProtocolParser.WriteUInt32(stream, key);
                    mswp_stream.WriteTo(stream);
                }
            }
            // Field 10 is written between the gift list (field 9) and the system-notice list
            // (field 11) to keep ascending field order.
            if(instance.GiftCursor != null)
            {
            	stream.WriteByte(82);
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.GiftCursor));
            }
            if (instance.SystemNoticeFeeds != null)
            {
                foreach (var systemnoticefeed_item in instance.SystemNoticeFeeds)
                {
                    stream.WriteByte(90);
                    mswp_stream.SetLength(0L);
                    WebSystemNoticeFeed.Serialize(mswp_stream, systemnoticefeed_item);
                    uint key = (uint)mswp_stream.Length;
                    ProtocolParser.WriteUInt32(stream, key);
                    mswp_stream.WriteTo(stream);
                }
            }
            if (instance.ShareFeeds != null)
            {
                foreach (var sharefeed_item in instance.ShareFeeds)
                {
                    stream.WriteByte(98);
                    mswp_stream.SetLength(0L);
                    WebShareFeed.Serialize(mswp_stream, sharefeed_item);
                    uint key = (uint)mswp_stream.Length;
                    ProtocolParser.WriteUInt32(stream, key);
                    mswp_stream.WriteTo(stream);
                }
            }
            // Pushes the buffer back so later Serialize calls can borrow it.
            ProtocolParser.Stack.Push(mswp_stream);
        }
        
        /// <summary>
        /// Serializes into a new MemoryStream and copies the result out with ToArray. An instance
        /// with all strings and lists unset and zero counters still yields four bytes: 24, 0, 32,
        /// 0.
        /// </summary>
        public static byte[] SerializeToBytes(SCWebFeedPush instance)
        {
            using (var stream = new MemoryStream())
            {
            	Serialize(stream, instance);
                return stream.ToArray();
            }
        }
        
        /// <summary>
        /// The whole message is buffered first because its length must precede it. For the
        /// four-byte message above, the output is a prefix byte 4 followed by those bytes, which
        /// DeserializeLengthDelimited reads back.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, SCWebFeedPush instance)
        {
            byte[] bytes = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
        
    }
    
}
