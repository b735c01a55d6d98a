/*
 * Reads one length-prefixed User message from a stream into an existing User object. It reads a
 * varint byte length and turns it into an absolute end position. It then loops, reading one field
 * key and value per pass, until the stream reaches that end. Fields 1 to 15 are matched by their
 * one-byte key alone; larger field numbers go through a full key decode and a second switch that
 * also checks the wire type. Nested messages are decoded by their own type's
 * DeserializeLengthDelimited, either building a new object or merging into the one already
 * present, while repeated image fields append to lists.
 */
namespace Platforms.Douyin.Proto
{
    using pb = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers;
    using System.Collections.Generic;
    using System.IO;
    
    public partial class User
    {
            
        /// <summary>
        /// Fills the given instance and returns that same object rather than allocating a new User.
        /// Fields absent from the encoded bytes keep whatever values the instance already had, so
        /// calling it on a populated User merges data rather than replacing it. The instance must
        /// not be null, since the first statement dereferences it, and the stream must report a
        /// Position, which the bounds logic depends on. If an exception is thrown partway, fields
        /// assigned before it stay assigned.
        /// </summary>
        public static User DeserializeLengthDelimited(Stream stream, User instance)
        {
            // The three repeated image fields are filled with Add further down, so each list is
            // created here if missing; an existing list is kept, and new items go after the ones
            // it already holds.
            if(instance.BadgeImageList == null)
                instance.BadgeImageList = new List<Platforms.Douyin.Proto.Image>();
            if(instance.RealTimeIcons == null)
                instance.RealTimeIcons = new List<Platforms.Douyin.Proto.Image>();
            if(instance.NewRealTimeIcons == null)
                instance.NewRealTimeIcons = new List<Platforms.Douyin.Proto.Image>();
            // The message starts with its own byte length as a varint, read as an unsigned 32-bit
            // value and widened to long, so the sum with the position below is computed in 64
            // bits.
            long limit = pb.ProtocolParser.ReadUInt32(stream);
            // Converts the relative length into an absolute stream offset: if the prefix says 50
            // and the stream is at 100 once the prefix is read, the loop stops at 150. A length of
            // 0 makes limit equal to the current position, so the loop body never runs and the
            // instance comes back unchanged apart from the list setup.
            limit += stream.Position;
            // Each pass consumes one whole field, key plus value; nested reads advance the same
            // stream, so this position check sees their progress too.
            while(stream.Position < limit)
            {
                // Only the first byte of the key is read here; for keys that fit in one varint
                // byte it is the whole key, and otherwise the default branch hands it to ReadKey
                // to read the rest.
                int keyByte = stream.ReadByte();
                // ReadByte returns -1 at end of stream, which here means the data ended before the
                // declared length was reached.
                if(keyByte == -1)
                    throw new EndOfStreamException();
                // Each case value is a complete one-byte key, equal to field number times 8 plus
                // wire type, so matching it fixes both field and wire type and no separate wire
                // check is needed. Only field numbers 1 to 15 fit in one key byte; higher numbers
                // always fall to default.
                switch(keyByte)
                {
                    
                    // Key 8 is field 1 with wire type 0, varint: 1 * 8 + 0.
                    case 8:
                        
                        // The varint is read as unsigned 64 bits and reinterpreted as long, so a
                        // negative value written as its two's-complement bit pattern comes back
                        // with its sign.
                        instance.Id = (long)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                        
                    // Key 16 is field 2 as a varint, 2 * 8 + 0; the inner case 16 further down is
                    // a different thing, field number 16.
                    case 16:
                        
                        instance.ShortId = (long)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                        
                    // Key 26 is field 3 with wire type 2, length-delimited: 3 * 8 + 2. ReadString
                    // consumes the string's own length prefix.
                    case 26:
                        
                        instance.Nickname = pb.ProtocolParser.ReadString(stream);
                        break;
                        
                    case 32:
                        
                        // In the default unchecked context, casting the 64-bit varint to int keeps
                        // the low 32 bits; -1 written as a ten-byte varint of all one bits
                        // therefore decodes back to -1.
                        instance.Gender = (int)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                        
                    case 42:
                        
                        instance.Signature = pb.ProtocolParser.ReadString(stream);
                        break;
                        
                    case 48:
                        
                        instance.Level = (int)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                        
                    case 56:
                        
                        instance.Birthday = (long)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                        
                    case 66:
                        
                        instance.Telephone = pb.ProtocolParser.ReadString(stream);
                        break;
                        
                    case 74:
                        // Key 74 is field 9, length-delimited, 9 * 8 + 2. The first occurrence
                        // builds a new Image; a later occurrence in the same message is merged
                        // into the existing object through the two-argument overload instead of
                        // replacing it.
                        if(instance.AvatarThumb == null)
                            instance.AvatarThumb = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
                        else
                            Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.AvatarThumb);
                        break;
                        
                    case 82:
                        // Same create-or-merge pattern as the field above, for key 82, field 10.
                        if(instance.AvatarMedium == null)
                            instance.AvatarMedium = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
                        else
                            Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.AvatarMedium);
                        break;
                        
                    case 90:
                        // Same pattern again for key 90, field 11.
                        if(instance.AvatarLarge == null)
                            instance.AvatarLarge = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
                        else
                            Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.AvatarLarge);
                        break;
                        
                    // Key 96 is field 12 as a varint, read as a boolean.
                    case 96:
                        
                        instance.Verified = pb.ProtocolParser.ReadBool(stream);
                        break;
                        
                    case 104:
                        
                        instance.Experience = (int)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                        
                    case 114:
                        
                        instance.City = pb.ProtocolParser.ReadString(stream);
                        break;
                        
                    case 120:
                        
                        // Key 120 is field 15 as a varint, 15 * 8 + 0, the highest field number
                        // whose key still fits in one byte; field 16 needs key 128, which takes
                        // two varint bytes.
                        instance.Status = (int)pb.ProtocolParser.ReadUInt64(stream);
                        break;
                    // Reached for one-byte keys not listed above and for every multi-byte key.
                    // From here on, case values are field numbers rather than key bytes, so inner
                    // cases 16, 26 and 32 are unrelated to the outer cases with the same numbers.
                    default:
                        // ReadKey combines the already-consumed first byte with any continuation
                        // bytes and splits the result into field number and wire type. Example:
                        // field 1001 as a varint has key 8008, written as bytes 0xC8 0x3E; 0xC8
                        // was read above and 0x3E is read by ReadKey.
                        var key = pb.ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch(key.Field)
                        {
                            // Field number 0 is not valid in the protobuf format, so a zero here
                            // means the bytes are not a well-formed message at this position.
                            case 0: throw new pb.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                            // Each case first checks the wire type against the field's type. On a
                            // match the value is read and continue starts the next loop pass
                            // directly; on a mismatch, break leaves this inner switch, reaches the
                            // outer break after it, and the loop goes on to read the next key
                            // byte.
                            case 1001:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	// Only reached when the key carried wire type 0; ReadBool consumes
                            	// that varint.
                            	instance.AllowBeLocated = pb.ProtocolParser.ReadBool(stream);
                            // This continue applies to the enclosing while loop, since a C# switch
                            // is not a loop target, and so it bypasses the outer break below.
                            continue;
                            
                            case 1002:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowFindByContacts = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1003:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowOthersDownloadVideo = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1004:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowOthersDownloadWhenSharingVideo = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1005:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowShareShowProfile = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1006:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowShowInGossip = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1007:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowShowMyAction = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1008:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowStrangeComment = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1009:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowUnfollowerComment = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1010:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.AllowUseLinkmic = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1011:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	// Field 1011 holds a nested AnchorLevel message decoded by that
                            	// type's own length-delimited reader, created on first sight and
                            	// merged into on later occurrences.
                            	if(instance.AnchorLevelField == null)
                            		instance.AnchorLevelField = User.AnchorLevel.DeserializeLengthDelimited(stream);
                            	else
                            		User.AnchorLevel.DeserializeLengthDelimited(stream, instance.AnchorLevelField);
                            continue;
                            
                            case 1012:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	// Field 1012 reuses the Image create-or-merge pattern of the
                            	// avatar fields above.
                            	if(instance.AvatarJpg == null)
                            		instance.AvatarJpg = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
                            	else
                            		Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.AvatarJpg);
                            continue;
                            
                            // Strings are length-delimited, so this case requires wire type 2
                            // rather than varint.
                            case 1013:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.BgImgUrl = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 1014:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.BirthdayDescription = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 1015:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.BirthdayValid = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1016:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	// Stored as int after a 64-bit varint read, so only the low 32
                            	// bits are kept.
                            	instance.BlockStatus = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1017:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.CommentRestrict = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1018:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.Constellation = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 1019:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.DisableIchat = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1020:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.EnableIchatImg = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1021:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.Exp = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1022:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.FanTicketCount = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1023:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.FoldStrangerChat = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1024:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.FollowStatus = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1025:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.HotsoonVerified = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1026:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.HotsoonVerifiedReason = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 1027:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.IchatRestrictType = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1028:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.IdStr = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 1029:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.IsFollower = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1030:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.IsFollowing = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1031:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.NeedProfileGuide = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1032:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PayScores = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 1033:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushCommentStatus = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1034:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushDigg = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1035:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushFollow = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1036:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushFriendAction = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1037:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushIchat = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1038:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushStatus = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1039:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushVideoPost = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1040:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PushVideoRecommend = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1041:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	// Field 1041 holds a nested UserStats message; like the other
                            	// message fields, it merges into an existing Stats object when the
                            	// field repeats.
                            	if(instance.Stats == null)
                            		instance.Stats = User.UserStats.DeserializeLengthDelimited(stream);
                            	else
                            		User.UserStats.DeserializeLengthDelimited(stream, instance.Stats);
                            continue;
                            
                            case 1042:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.VerifiedMobile = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 1043:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.VerifiedReason = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            // Field numbers 16 to 44 need two-byte keys, so they are handled here
                            // after ReadKey rather than by the one-byte cases; field 16 as a
                            // varint has key 128, sent as 0x80 0x01.
                            case 16:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.CreateTime = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 17:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.ModifyTime = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 18:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.Secret = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 19:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.ShareQrcodeUri = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 20:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.IncomeSharePercent = (int)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            // Field 21 is repeated. Each occurrence decodes one Image and appends
                            // it, so list order follows stream order; the list is non-null here
                            // because of the setup at the top of the method.
                            case 21:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.BadgeImageList.Add(Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream));
                            continue;
                            
                            case 22:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	// Field 22 decodes a nested FollowInfo through its own reader; the
                            	// nested types that follow, such as PayGrade, FansClub and Border,
                            	// use the same create-or-merge rule.
                            	if(instance.FollowInfoField == null)
                            		instance.FollowInfoField = User.FollowInfo.DeserializeLengthDelimited(stream);
                            	else
                            		User.FollowInfo.DeserializeLengthDelimited(stream, instance.FollowInfoField);
                            continue;
                            
                            case 23:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.PayGradeField == null)
                            		instance.PayGradeField = User.PayGrade.DeserializeLengthDelimited(stream);
                            	else
                            		User.PayGrade.DeserializeLengthDelimited(stream, instance.PayGradeField);
                            continue;
                            
                            case 24:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.FansClubField == null)
                            		instance.FansClubField = User.FansClub.DeserializeLengthDelimited(stream);
                            	else
                            		User.FansClub.DeserializeLengthDelimited(stream, instance.FansClubField);
                            continue;
                            
                            case 25:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.BorderField == null)
                            		instance.BorderField = User.Border.DeserializeLengthDelimited(stream);
                            	else
                            		User.Border.DeserializeLengthDelimited(stream, instance.BorderField);
                            continue;
                            
                            // Inner case 26 is field 26, a string; outer case 26 was the one-byte
                            // key for field 3.
                            case 26:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.SpecialId = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 27:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.AvatarBorder == null)
                            		instance.AvatarBorder = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
                            	else
                            		Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.AvatarBorder);
                            continue;
                            
                            case 28:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.Medal == null)
                            		instance.Medal = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
                            	else
                            		Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.Medal);
                            continue;
                            
                            case 29:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	// Field 29 appends to RealTimeIcons one Image per occurrence, the
                            	// same way as the badge list.
                            	instance.RealTimeIcons.Add(Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream));
                            continue;
                            
                            case 30:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	// Field 30 appends to NewRealTimeIcons the same way.
                            	instance.NewRealTimeIcons.Add(Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream));
                            continue;
                            
                            case 31:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.TopVipNo = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            // Field 32 here is a nested UserAttr message; outer case 32 was key
                            // byte 32, field 4 as a varint.
                            case 32:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.UserAttrField == null)
                            		instance.UserAttrField = User.UserAttr.DeserializeLengthDelimited(stream);
                            	else
                            		User.UserAttr.DeserializeLengthDelimited(stream, instance.UserAttrField);
                            continue;
                            
                            case 33:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.OwnRoomField == null)
                            		instance.OwnRoomField = User.OwnRoom.DeserializeLengthDelimited(stream);
                            	else
                            		User.OwnRoom.DeserializeLengthDelimited(stream, instance.OwnRoomField);
                            continue;
                            
                            case 34:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.PayScore = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 35:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.TicketCount = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 36:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	// Field 36 is a nested AnchorInfo, handled with the same
                            	// create-or-merge rule.
                            	if(instance.AnchorInfoField == null)
                            		instance.AnchorInfoField = User.AnchorInfo.DeserializeLengthDelimited(stream);
                            	else
                            		User.AnchorInfo.DeserializeLengthDelimited(stream, instance.AnchorInfoField);
                            continue;
                            
                            case 37:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	// The varint is cast straight to the LinkmicStatus enum; C# enum
                            	// casts do not validate, so a number with no named member is still
                            	// stored without error.
                            	instance.LinkMicStats = (global::Platforms.Douyin.Proto.LinkmicStatus)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                            
                            case 38:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.DisplayId = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 39:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.WithCommercePermission = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 40:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.WithFusionShopEntry = pb.ProtocolParser.ReadBool(stream);
                            continue;
                            
                            case 41:
                                if(key.WireType != pb.Wire.Varint)
									break;
                            
                            	instance.TotalRechargeDiamondCount = (long)pb.ProtocolParser.ReadUInt64(stream);
                            continue;
                           
							// Field 42 uses the same AnchorLevel type as field 1011 but fills a
							// separate property.
							case 42:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	if(instance.WebcastAnchorLevel == null)
                            		instance.WebcastAnchorLevel = User.AnchorLevel.DeserializeLengthDelimited(stream);
                            	else
                            		User.AnchorLevel.DeserializeLengthDelimited(stream, instance.WebcastAnchorLevel);
                            continue;
                            
                            case 43:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            
                            	instance.VerifiedContent = pb.ProtocolParser.ReadString(stream);
                            continue;
                            
                            case 44:
                                if(key.WireType != pb.Wire.LengthDelimited)
									break;
                            	// Field 44 is the last case before default; any other field number
                            	// reaches the skip below.
                            	if(instance.AuthorStatsField == null)
                            		instance.AuthorStatsField = User.AuthorStats.DeserializeLengthDelimited(stream);
                            	else
                            		User.AuthorStats.DeserializeLengthDelimited(stream, instance.AuthorStatsField);
                            continue;

                            // Unknown field numbers are skipped using the wire type from the key,
                            // so extra fields do not stop decoding; after skipping, break leads to
                            // the outer break and the next loop pass.
                            default:
                                pb.ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        // Reached after an unknown field is skipped or after a wire-type mismatch
                        // in the inner switch; it only ends the outer switch, and the while loop
                        // then continues.
                        break;
                }
            }
            
            // The loop exits once position is at or past limit. If the last value ran beyond the
            // declared length, position is past limit and this throws; with the earlier example, a
            // final string ending at 153 against a limit of 150 fails here.
            if(stream.Position != limit)
                throw new pb.ProtocolBufferException("Read past max limit");
            
            // Returns the same object that was passed in, now filled or merged.
            return instance;
        }
    }
}
