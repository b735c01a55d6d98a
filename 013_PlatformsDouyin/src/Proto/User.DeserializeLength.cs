/*
 * Reads one User message body of a given byte length from a protocol-buffer stream into an
 * existing User instance. A loop reads keys until the stream reaches the end of that span. A first
 * switch handles the one-byte keys for fields 1 to 15 directly. Any other key is decoded by
 * ProtocolParser.ReadKey and handled by a second switch on field number and wire type. Nested
 * messages are delegated to their own type's DeserializeLengthDelimited, and repeated image fields
 * are appended to lists. Fields the switches don't know are skipped, and the method returns the
 * same instance it was given.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
namespace Platforms.Douyin.Proto
{
public partial class User
{
		/// <summary>
		/// Fills the caller's instance in place and returns it. The instance must not be null,
		/// since its list properties are read straight away. The stream must report Position,
		/// because the length is turned into an absolute end position. With a length of zero the
		/// loop never runs, and the only possible change is that the three lists get created.
		/// </summary>
		public static User DeserializeLength(Stream stream, int length, User instance)
		{
			// Makes sure the lists for repeated fields 21, 29 and 30 exist so that later Add calls
			// have a target. A list that already exists is kept, so decoding into a populated
			// instance appends to its current items.
			if(instance.BadgeImageList == null)
				instance.BadgeImageList = new List<Image>();
			if(instance.RealTimeIcons == null)
				instance.RealTimeIcons = new List<Image>();
			if(instance.NewRealTimeIcons == null)
				instance.NewRealTimeIcons = new List<Image>();
			// Absolute stream offset where this message ends. For example, with Position 100 and
			// length 40, the loop reads until Position reaches 140.
			var limit = stream.Position + length;
			while(stream.Position < limit)
			{
				// Reads the first byte of the next key. For a field number of 15 or less with any
				// wire type, this byte is the whole key.
				var keyByte = stream.ReadByte();
				// The stream ran out before the limit was reached, so the message body is shorter
				// than the length claimed.
				if (keyByte == -1)
					throw new EndOfStreamException();
				// Fast path on the raw key byte, which is (field number << 3) | wire type. For
				// example, 26 is (3 << 3) | 2, a length-delimited field 3, and 8 is (1 << 3) | 0,
				// a varint field 1. A byte that matches no case here falls through to the general
				// key decoding below.
				switch (keyByte)
				{
					case 8:
					// The varint is read as unsigned 64-bit and reinterpreted as signed in the
					// default unchecked context. A negative int64 sent as the ten-byte varint
					// 18446744073709551615 therefore comes back as -1.
					instance.Id = (long)ProtocolParser.ReadUInt64(stream);
					continue;
					case 16:
					instance.ShortId = (long)ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
					instance.Nickname = ProtocolParser.ReadString(stream);
					continue;
					case 32:
					// Casting to int keeps the low 32 bits, so a negative int32 sent as a 64-bit
					// varint returns to its original value. For example, 18446744073709551615
					// becomes -1.
					instance.Gender = (int)ProtocolParser.ReadUInt64(stream);
					continue;
					case 42:
					instance.Signature = ProtocolParser.ReadString(stream);
					continue;
					case 48:
					instance.Level = (int)ProtocolParser.ReadUInt64(stream);
					continue;
					case 56:
					instance.Birthday = (long)ProtocolParser.ReadUInt64(stream);
					continue;
					case 66:
					instance.Telephone = ProtocolParser.ReadString(stream);
					continue;
					case 74:
						// A repeated occurrence of an embedded message is merged into the object
						// already present rather than replacing it. The else branch decodes into
						// the existing AvatarThumb.
						if(instance.AvatarThumb == null)
							instance.AvatarThumb = Image.DeserializeLengthDelimited(stream);
						else
							Image.DeserializeLengthDelimited(stream, instance.AvatarThumb);
						continue;
					case 82:
						if(instance.AvatarMedium == null)
							instance.AvatarMedium = Image.DeserializeLengthDelimited(stream);
						else
							Image.DeserializeLengthDelimited(stream, instance.AvatarMedium);
						continue;
					case 90:
						if(instance.AvatarLarge == null)
							instance.AvatarLarge = Image.DeserializeLengthDelimited(stream);
						else
							Image.DeserializeLengthDelimited(stream, instance.AvatarLarge);
						continue;
					case 96:
					instance.Verified = ProtocolParser.ReadBool(stream);
					continue;
					case 104:
					instance.Experience = (int)ProtocolParser.ReadUInt64(stream);
					continue;
					case 114:
					instance.City = ProtocolParser.ReadString(stream);
					continue;
					case 120:
					instance.Status = (int)ProtocolParser.ReadUInt64(stream);
					continue;
				}
				
				// General path: ReadKey takes the byte already read and reads any further varint
				// bytes of the key. Field 1001 with varint type has key value 8008, which is sent
				// as the two bytes 200 and 62, so it can never match the one-byte switch above.
				var key = ProtocolParser.ReadKey((byte)keyByte, stream);
				// These cases are field numbers, not raw key bytes. A field from 1 to 15 that
				// arrives with a wire type other than the one expected above lands here and
				// reaches the default branch.
				switch (key.Field)
				{
					// Protocol-buffer field numbers start at 1, so a decoded field 0 means the
					// stream is not positioned on a valid key.
					case 0:
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					case 1001:
							// The value is read only when the wire type matches the varint
							// encoding this property uses.
							if (key.WireType == Wire.Varint)
							{
								instance.AllowBeLocated = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1002:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowFindByContacts = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1003:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowOthersDownloadVideo = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1004:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowOthersDownloadWhenSharingVideo = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1005:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowShareShowProfile = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1006:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowShowInGossip = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1007:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowShowMyAction = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1008:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowStrangeComment = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1009:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowUnfollowerComment = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1010:
							if (key.WireType == Wire.Varint)
							{
								instance.AllowUseLinkmic = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1011:
							if (key.WireType == Wire.LengthDelimited)
							{
								// The same merge rule as the avatar images applies to embedded
								// messages: the first occurrence creates the object, and later
								// occurrences decode into that object.
								if(instance.AnchorLevelField == null)
									instance.AnchorLevelField = AnchorLevel.DeserializeLengthDelimited(stream);
								else
									AnchorLevel.DeserializeLengthDelimited(stream, instance.AnchorLevelField);
								continue;
							}
							break;
					case 1012:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.AvatarJpg == null)
									instance.AvatarJpg = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.AvatarJpg);
								continue;
							}
							break;
					case 1013:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.BgImgUrl = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 1014:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.BirthdayDescription = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 1015:
							if (key.WireType == Wire.Varint)
							{
								instance.BirthdayValid = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1016:
							if (key.WireType == Wire.Varint)
							{
								instance.BlockStatus = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1017:
							if (key.WireType == Wire.Varint)
							{
								instance.CommentRestrict = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1018:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.Constellation = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 1019:
							if (key.WireType == Wire.Varint)
							{
								instance.DisableIchat = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1020:
							if (key.WireType == Wire.Varint)
							{
								instance.EnableIchatImg = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1021:
							if (key.WireType == Wire.Varint)
							{
								instance.Exp = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1022:
							if (key.WireType == Wire.Varint)
							{
								instance.FanTicketCount = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1023:
							if (key.WireType == Wire.Varint)
							{
								instance.FoldStrangerChat = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1024:
							if (key.WireType == Wire.Varint)
							{
								instance.FollowStatus = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1025:
							if (key.WireType == Wire.Varint)
							{
								instance.HotsoonVerified = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1026:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.HotsoonVerifiedReason = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 1027:
							if (key.WireType == Wire.Varint)
							{
								instance.IchatRestrictType = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1028:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.IdStr = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 1029:
							if (key.WireType == Wire.Varint)
							{
								instance.IsFollower = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1030:
							if (key.WireType == Wire.Varint)
							{
								instance.IsFollowing = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1031:
							if (key.WireType == Wire.Varint)
							{
								instance.NeedProfileGuide = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1032:
							if (key.WireType == Wire.Varint)
							{
								instance.PayScores = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 1033:
							if (key.WireType == Wire.Varint)
							{
								instance.PushCommentStatus = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1034:
							if (key.WireType == Wire.Varint)
							{
								instance.PushDigg = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1035:
							if (key.WireType == Wire.Varint)
							{
								instance.PushFollow = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1036:
							if (key.WireType == Wire.Varint)
							{
								instance.PushFriendAction = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1037:
							if (key.WireType == Wire.Varint)
							{
								instance.PushIchat = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1038:
							if (key.WireType == Wire.Varint)
							{
								instance.PushStatus = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1039:
							if (key.WireType == Wire.Varint)
							{
								instance.PushVideoPost = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1040:
							if (key.WireType == Wire.Varint)
							{
								instance.PushVideoRecommend = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1041:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.Stats == null)
									instance.Stats = UserStats.DeserializeLengthDelimited(stream);
								else
									UserStats.DeserializeLengthDelimited(stream, instance.Stats);
								continue;
							}
							break;
					case 1042:
							if (key.WireType == Wire.Varint)
							{
								instance.VerifiedMobile = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 1043:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.VerifiedReason = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					// This is field 16, whose varint key is 128 and takes two bytes. It is not the
					// same as raw key byte 16 in the first switch, which is field 2 (ShortId).
					case 16:
							if (key.WireType == Wire.Varint)
							{
								instance.CreateTime = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 17:
							if (key.WireType == Wire.Varint)
							{
								instance.ModifyTime = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 18:
							if (key.WireType == Wire.Varint)
							{
								instance.Secret = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 19:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.ShareQrcodeUri = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 20:
							if (key.WireType == Wire.Varint)
							{
								instance.IncomeSharePercent = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 21:
							if (key.WireType == Wire.LengthDelimited)
							{
								// Repeated field: each occurrence is decoded as a new Image and
								// appended, so three occurrences of field 21 add three entries in
								// stream order.
								instance.BadgeImageList.Add(Image.DeserializeLengthDelimited(stream));
								continue;
							}
							break;
					case 22:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.FollowInfoField == null)
									instance.FollowInfoField = FollowInfo.DeserializeLengthDelimited(stream);
								else
									FollowInfo.DeserializeLengthDelimited(stream, instance.FollowInfoField);
								continue;
							}
							break;
					case 23:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.PayGradeField == null)
									instance.PayGradeField = PayGrade.DeserializeLengthDelimited(stream);
								else
									PayGrade.DeserializeLengthDelimited(stream, instance.PayGradeField);
								continue;
							}
							break;
					case 24:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.FansClubField == null)
									instance.FansClubField = FansClub.DeserializeLengthDelimited(stream);
								else
									FansClub.DeserializeLengthDelimited(stream, instance.FansClubField);
								continue;
							}
							break;
					case 25:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.BorderField == null)
									instance.BorderField = Border.DeserializeLengthDelimited(stream);
								else
									Border.DeserializeLengthDelimited(stream, instance.BorderField);
								continue;
							}
							break;
					// This is field 26, a two-byte key. It is not the same as raw key byte 26
					// above, which is field 3 (Nickname).
					case 26:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.SpecialId = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 27:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.AvatarBorder == null)
									instance.AvatarBorder = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.AvatarBorder);
								continue;
							}
							break;
					case 28:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.Medal == null)
									instance.Medal = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.Medal);
								continue;
							}
							break;
					case 29:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.RealTimeIcons.Add(Image.DeserializeLengthDelimited(stream));
								continue;
							}
							break;
					case 30:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.NewRealTimeIcons.Add(Image.DeserializeLengthDelimited(stream));
								continue;
							}
							break;
					case 31:
							if (key.WireType == Wire.Varint)
							{
								instance.TopVipNo = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 32:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.UserAttrField == null)
									instance.UserAttrField = UserAttr.DeserializeLengthDelimited(stream);
								else
									UserAttr.DeserializeLengthDelimited(stream, instance.UserAttrField);
								continue;
							}
							break;
					case 33:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.OwnRoomField == null)
									instance.OwnRoomField = OwnRoom.DeserializeLengthDelimited(stream);
								else
									OwnRoom.DeserializeLengthDelimited(stream, instance.OwnRoomField);
								continue;
							}
							break;
					case 34:
							if (key.WireType == Wire.Varint)
							{
								instance.PayScore = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 35:
							if (key.WireType == Wire.Varint)
							{
								instance.TicketCount = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 36:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.AnchorInfoField == null)
									instance.AnchorInfoField = AnchorInfo.DeserializeLengthDelimited(stream);
								else
									AnchorInfo.DeserializeLengthDelimited(stream, instance.AnchorInfoField);
								continue;
							}
							break;
					case 37:
							if (key.WireType == Wire.Varint)
							{
								// The varint goes through int into LinkmicStatus. A number with no
								// named enum member is still stored as that numeric value.
								instance.LinkMicStats = (LinkmicStatus)(int)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 38:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.DisplayId = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 39:
							if (key.WireType == Wire.Varint)
							{
								instance.WithCommercePermission = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 40:
							if (key.WireType == Wire.Varint)
							{
								instance.WithFusionShopEntry = ProtocolParser.ReadBool(stream);
								continue;
							}
							break;
					case 41:
							if (key.WireType == Wire.Varint)
							{
								instance.TotalRechargeDiamondCount = (long)ProtocolParser.ReadUInt64(stream);
								continue;
							}
							break;
					case 42:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.WebcastAnchorLevel == null)
									instance.WebcastAnchorLevel = AnchorLevel.DeserializeLengthDelimited(stream);
								else
									AnchorLevel.DeserializeLengthDelimited(stream, instance.WebcastAnchorLevel);
								continue;
							}
							break;
					case 43:
							if (key.WireType == Wire.LengthDelimited)
							{
								instance.VerifiedContent = ProtocolParser.ReadString(stream);
								continue;
							}
							break;
					case 44:
							if (key.WireType == Wire.LengthDelimited)
							{
								if(instance.AuthorStatsField == null)
									instance.AuthorStatsField = AuthorStats.DeserializeLengthDelimited(stream);
								else
									AuthorStats.DeserializeLengthDelimited(stream, instance.AuthorStatsField);
								continue;
							}
							break;
					// Unknown fields are consumed according to their wire type so that the loop
					// stays aligned on the next key. For example, key byte 9 (field 1 with wire
					// type 1) misses the first switch, decodes here as field 1, and is skipped.
					default:
							ProtocolParser.SkipKey(stream, key);
							break;
				}
			}
			// A field whose data ran across the message boundary leaves Position beyond limit.
			// That is reported as an error instead of silently consuming part of the next message.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			// Returns the same object passed in, so callers can chain the call or ignore the
			// return value.
			return instance;
		}
		
	}
	
}
