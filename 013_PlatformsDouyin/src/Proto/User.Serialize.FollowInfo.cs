/*
 * Encodes a User message in protocol buffer wire format and decodes the FollowInfo message nested
 * in it. Serialize writes the fields of User in a fixed order: each field is a hand-encoded varint
 * tag followed by its value. Nested messages are first written into one pooled scratch stream, so
 * that their byte length can be written before their contents. SerializeToBytes and
 * SerializeLengthDelimited build on Serialize, and the second puts the total length in front. All
 * of FollowInfo's Deserialize overloads shown here lead to one loop that reads keys until end of
 * stream, fills three long properties and skips any other field.
 */
namespace Platforms.Douyin.Proto
{
  public partial class User
  {
    /// <summary>
    /// Writes fields 1001 and above first, then fields 1 to 44. Protobuf readers accept fields in
    /// any order, so this layout does not change decoding. Bool and number fields are written even
    /// when they are false or zero, so default values still take space. A null required reference
    /// field throws ProtocolBufferException.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, User instance)
    {
      // This scratch stream is borrowed for every nested message below. Each use resets it with
      // SetLength(0), so one buffer serves all embedded fields in turn. If a required-field check
      // throws, the method exits before the Push at the end.
      var msField = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Each tag is a varint of (field number << 3) | wire type. Here 200 has its high bit set, so
      // the tag continues into the next byte: (200 - 128) + 62 * 128 = 8008. That gives 8008 >> 3
      // = 1001, and wire type 8008 & 7 = 0 (varint).
      stream.WriteByte(200);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowBeLocated);
      // Consecutive varint tags rise by 8 per field: 208,62 decodes to 8016, which is field 1002.
      // After 248,62 (field 1007) the first byte wraps to 128 and the second becomes 63, so 128,63
      // = 63 * 128 = 8064, which is field 1008.
      stream.WriteByte(208);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowFindByContacts);
      stream.WriteByte(216);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowOthersDownloadVideo);
      stream.WriteByte(224);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowOthersDownloadWhenSharingVideo);
      stream.WriteByte(232);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowShareShowProfile);
      stream.WriteByte(240);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowShowInGossip);
      stream.WriteByte(248);
      stream.WriteByte(62);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowShowMyAction);
      stream.WriteByte(128);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowStrangeComment);
      stream.WriteByte(136);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowUnfollowerComment);
      stream.WriteByte(144);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.AllowUseLinkmic);
      // The null check runs before any byte of this field is written. When it throws, all bytes
      // already written for earlier fields stay on stream.
      if(instance.AnchorLevelField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AnchorLevelField is required by the proto specification.");
      // 154,63 decodes to 26 + 63 * 128 = 8090, which is field 1011 with wire type 2
      // (length-delimited). This wire type is used for every embedded message and string in this
      // method.
      stream.WriteByte(154);
      stream.WriteByte(63);
      // Clearing is needed because the scratch stream still holds the previous nested message.
      // Without it, both the length and the copied bytes would include stale data.
      msField.SetLength(0);
      // Writing the nested message into the scratch stream first means its length is known before
      // any of its bytes reach stream.
      global::Platforms.Douyin.Proto.User.AnchorLevel.Serialize(msField, instance.AnchorLevelField);
      // The length goes out as a varint before the body. For example, a 300-byte nested message
      // gets the prefix bytes 172, 2: 300 & 127 = 44, plus 128 for continuation, then 300 >> 7 =
      // 2.
      uint length = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
      // MemoryStream.WriteTo copies the whole contents of the scratch stream, whatever its current
      // position.
      msField.WriteTo(stream);
      if(instance.AvatarJpg == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AvatarJpg is required by the proto specification.");
      stream.WriteByte(162);
      stream.WriteByte(63);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.Image.Serialize(msField, instance.AvatarJpg);
      uint length2 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length2);
      msField.WriteTo(stream);
      // Only null throws here. An empty string passes the check and is written as a zero-length
      // value.
      if(instance.BgImgUrl == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("BgImgUrl is required by the proto specification.");
      stream.WriteByte(170);
      stream.WriteByte(63);
      // The string goes out as its UTF-8 bytes. Wire type 2 means a byte length comes before them,
      // so a two-character CJK string counts as 6 bytes, not 2.
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.BgImgUrl));
      if(instance.BirthdayDescription == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("BirthdayDescription is required by the proto specification.");
      stream.WriteByte(178);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.BirthdayDescription));
      stream.WriteByte(184);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.BirthdayValid);
      stream.WriteByte(192);
      stream.WriteByte(63);
      // If the property is signed, the cast keeps its bit pattern, so -1 becomes
      // 18446744073709551615 and is encoded as a ten-byte varint. Non-negative values are
      // unchanged by the cast.
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.BlockStatus);
      stream.WriteByte(200);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CommentRestrict);
      if(instance.Constellation == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Constellation is required by the proto specification.");
      stream.WriteByte(210);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Constellation));
      stream.WriteByte(216);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.DisableIchat);
      stream.WriteByte(224);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.EnableIchatImg);
      stream.WriteByte(232);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Exp);
      stream.WriteByte(240);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.FanTicketCount);
      stream.WriteByte(248);
      stream.WriteByte(63);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.FoldStrangerChat);
      stream.WriteByte(128);
      stream.WriteByte(64);
      // 128,64 = 64 * 128 = 8192, which is field 1024 with wire type 0. The first tag byte starts
      // again at 128 each time the second byte goes up.
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.FollowStatus);
      stream.WriteByte(136);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.HotsoonVerified);
      if(instance.HotsoonVerifiedReason == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("HotsoonVerifiedReason is required by the proto specification.");
      stream.WriteByte(146);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.HotsoonVerifiedReason));
      stream.WriteByte(152);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.IchatRestrictType);
      if(instance.IdStr == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("IdStr is required by the proto specification.");
      stream.WriteByte(162);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.IdStr));
      stream.WriteByte(168);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsFollower);
      stream.WriteByte(176);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsFollowing);
      stream.WriteByte(184);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.NeedProfileGuide);
      stream.WriteByte(192);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.PayScores);
      stream.WriteByte(200);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushCommentStatus);
      stream.WriteByte(208);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushDigg);
      stream.WriteByte(216);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushFollow);
      stream.WriteByte(224);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushFriendAction);
      stream.WriteByte(232);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushIchat);
      stream.WriteByte(240);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushStatus);
      stream.WriteByte(248);
      stream.WriteByte(64);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushVideoPost);
      stream.WriteByte(128);
      stream.WriteByte(65);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PushVideoRecommend);
      if(instance.Stats == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Stats is required by the proto specification.");
      // 138,65 = 10 + 65 * 128 = 8330, which is field 1041 with wire type 2. The embedded message
      // is written with the same clear, serialize, length, copy steps as above.
      stream.WriteByte(138);
      stream.WriteByte(65);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.UserStats.Serialize(msField, instance.Stats);
      uint length3 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length3);
      msField.WriteTo(stream);
      stream.WriteByte(144);
      stream.WriteByte(65);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.VerifiedMobile);
      if(instance.VerifiedReason == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("VerifiedReason is required by the proto specification.");
      stream.WriteByte(154);
      stream.WriteByte(65);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.VerifiedReason));
      // From here on tags are single bytes while the field number is below 16. For example, 8 is
      // field 1 as a varint and 26 is field 3 length-delimited, up to 120 for field 15.
      stream.WriteByte(8);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
      stream.WriteByte(16);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ShortId);
      // Nickname, Signature, Telephone and City share the same rule: null throws, while empty
      // writes a zero-length value.
      if(instance.Nickname == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Nickname is required by the proto specification.");
      stream.WriteByte(26);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Nickname));
      stream.WriteByte(32);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Gender);
      if(instance.Signature == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Signature is required by the proto specification.");
      stream.WriteByte(42);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Signature));
      stream.WriteByte(48);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
      stream.WriteByte(56);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Birthday);
      if(instance.Telephone == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Telephone is required by the proto specification.");
      stream.WriteByte(66);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Telephone));
      if(instance.AvatarThumb == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AvatarThumb is required by the proto specification.");
      // 74 = 9 * 8 + 2, so this is field 9, an embedded Image. The three avatar images that follow
      // each reuse the scratch stream after clearing it.
      stream.WriteByte(74);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.Image.Serialize(msField, instance.AvatarThumb);
      uint length4 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length4);
      msField.WriteTo(stream);
      if(instance.AvatarMedium == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AvatarMedium is required by the proto specification.");
      stream.WriteByte(82);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.Image.Serialize(msField, instance.AvatarMedium);
      uint length5 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length5);
      msField.WriteTo(stream);
      if(instance.AvatarLarge == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AvatarLarge is required by the proto specification.");
      stream.WriteByte(90);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.Image.Serialize(msField, instance.AvatarLarge);
      uint length6 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length6);
      msField.WriteTo(stream);
      stream.WriteByte(96);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.Verified);
      stream.WriteByte(104);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Experience);
      if(instance.City == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("City is required by the proto specification.");
      stream.WriteByte(114);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.City));
      stream.WriteByte(120);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
      // 128,1 is the varint 128, which is field 16 with wire type 0. Field 16 is the first field
      // number whose tag no longer fits in one byte.
      stream.WriteByte(128);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CreateTime);
      stream.WriteByte(136);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ModifyTime);
      stream.WriteByte(144);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Secret);
      if(instance.ShareQrcodeUri == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("ShareQrcodeUri is required by the proto specification.");
      stream.WriteByte(154);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.ShareQrcodeUri));
      stream.WriteByte(160);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.IncomeSharePercent);
      // A null list and an empty list both write nothing. Each element is written as its own
      // tagged, length-prefixed entry (170,1 = 170 = field 21, wire type 2), so readers get the
      // elements one by one in list order.
      if(instance.BadgeImageList!=null)
      {
        foreach(global::Platforms.Douyin.Proto.Image element in instance.BadgeImageList)
        {
          stream.WriteByte(170);
          stream.WriteByte(1);
          // The reset is needed for every element. Without it, each element's length would also
          // count all earlier elements.
          msField.SetLength(0);
          global::Platforms.Douyin.Proto.Image.Serialize(msField, element);
          uint length7 = (uint)msField.Length;
          global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length7);
          msField.WriteTo(stream);
        }
      }
      if(instance.FollowInfoField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("FollowInfoField is required by the proto specification.");
      // 178,1 = 50 + 128 = 178, which is field 22. The FollowInfo body is produced by
      // FollowInfo.Serialize into the scratch stream.
      stream.WriteByte(178);
      stream.WriteByte(1);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.FollowInfo.Serialize(msField, instance.FollowInfoField);
      uint length8 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length8);
      msField.WriteTo(stream);
      if(instance.PayGradeField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("PayGradeField is required by the proto specification.");
      stream.WriteByte(186);
      stream.WriteByte(1);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.PayGrade.Serialize(msField, instance.PayGradeField);
      uint length9 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length9);
      msField.WriteTo(stream);
      if(instance.FansClubField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("FansClubField is required by the proto specification.");
      stream.WriteByte(194);
      stream.WriteByte(1);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.FansClub.Serialize(msField, instance.FansClubField);
      uint length10 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length10);
      msField.WriteTo(stream);
      if(instance.BorderField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("BorderField is required by the proto specification.");
      stream.WriteByte(202);
      stream.WriteByte(1);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.Border.Serialize(msField, instance.BorderField);
      uint length11 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length11);
      msField.WriteTo(stream);
      if(instance.SpecialId == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("SpecialId is required by the proto specification.");
      stream.WriteByte(210);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.SpecialId));
      if(instance.AvatarBorder == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AvatarBorder is required by the proto specification.");
      stream.WriteByte(218);
      stream.WriteByte(1);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.Image.Serialize(msField, instance.AvatarBorder);
      uint length12 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length12);
      msField.WriteTo(stream);
      if(instance.Medal == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Medal is required by the proto specification.");
      stream.WriteByte(226);
      stream.WriteByte(1);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.Image.Serialize(msField, instance.Medal);
      uint length13 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length13);
      msField.WriteTo(stream);
      if(instance.RealTimeIcons!=null)
      {
        foreach(global::Platforms.Douyin.Proto.Image element in instance.RealTimeIcons)
        {
          stream.WriteByte(234);
          stream.WriteByte(1);
          msField.SetLength(0);
          global::Platforms.Douyin.Proto.Image.Serialize(msField, element);
          uint length14 = (uint)msField.Length;
          global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length14);
          msField.WriteTo(stream);
        }
      }
      // Like field 29 above, this list writes nothing when null or empty. Its elements use tag
      // 242,1, which is field 30 length-delimited.
      if(instance.NewRealTimeIcons!=null)
      {
        foreach(global::Platforms.Douyin.Proto.Image element in instance.NewRealTimeIcons)
        {
          stream.WriteByte(242);
          stream.WriteByte(1);
          msField.SetLength(0);
          global::Platforms.Douyin.Proto.Image.Serialize(msField, element);
          uint length15 = (uint)msField.Length;
          global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length15);
          msField.WriteTo(stream);
        }
      }
      // 248,1 = 120 + 128 = 248, which is field 31 as a varint.
      stream.WriteByte(248);
      stream.WriteByte(1);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.TopVipNo);
      if(instance.UserAttrField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("UserAttrField is required by the proto specification.");
      // 130,2 = 2 + 2 * 128 = 258, which is field 32 with wire type 2.
      stream.WriteByte(130);
      stream.WriteByte(2);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.UserAttr.Serialize(msField, instance.UserAttrField);
      uint length16 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length16);
      msField.WriteTo(stream);
      if(instance.OwnRoomField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("OwnRoomField is required by the proto specification.");
      stream.WriteByte(138);
      stream.WriteByte(2);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.OwnRoom.Serialize(msField, instance.OwnRoomField);
      uint length17 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length17);
      msField.WriteTo(stream);
      stream.WriteByte(144);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.PayScore);
      stream.WriteByte(152);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.TicketCount);
      if(instance.AnchorInfoField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AnchorInfoField is required by the proto specification.");
      stream.WriteByte(162);
      stream.WriteByte(2);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.AnchorInfo.Serialize(msField, instance.AnchorInfoField);
      uint length18 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length18);
      msField.WriteTo(stream);
      stream.WriteByte(168);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.LinkMicStats);
      if(instance.DisplayId == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("DisplayId is required by the proto specification.");
      stream.WriteByte(178);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.DisplayId));
      stream.WriteByte(184);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.WithCommercePermission);
      stream.WriteByte(192);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.WithFusionShopEntry);
      stream.WriteByte(200);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.TotalRechargeDiamondCount);
      if(instance.WebcastAnchorLevel == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("WebcastAnchorLevel is required by the proto specification.");
      stream.WriteByte(210);
      stream.WriteByte(2);
      msField.SetLength(0);
      // The same AnchorLevel serializer used for field 1011 writes this value, here under tag
      // 210,2 = 82 + 256 = 338, which is field 42.
      global::Platforms.Douyin.Proto.User.AnchorLevel.Serialize(msField, instance.WebcastAnchorLevel);
      uint length19 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length19);
      msField.WriteTo(stream);
      if(instance.VerifiedContent == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("VerifiedContent is required by the proto specification.");
      stream.WriteByte(218);
      stream.WriteByte(2);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.VerifiedContent));
      if(instance.AuthorStatsField == null)
        throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("AuthorStatsField is required by the proto specification.");
      // 226,2 = 98 + 256 = 354, which is field 44, the last field this method writes.
      stream.WriteByte(226);
      stream.WriteByte(2);
      msField.SetLength(0);
      global::Platforms.Douyin.Proto.User.AuthorStats.Serialize(msField, instance.AuthorStatsField);
      uint length20 = (uint)msField.Length;
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length20);
      msField.WriteTo(stream);
      // Returning the scratch stream lets later Serialize calls reuse it. This line is reached
      // only when no required-field check threw.
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    /// <summary>
    /// Serializes into a new MemoryStream and returns a copy of its contents. If Serialize throws,
    /// the using block still disposes the stream and no array is returned.
    /// </summary>
    public static byte[] SerializeToBytes(User instance)
    {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, User instance)
    {
      // The whole message is built as an array first, because its length must be written before
      // it. For example, a 5-byte message goes out as the byte 5 followed by those 5 bytes.
      byte[] data = SerializeToBytes(instance);
      global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
        public partial class FollowInfo
    {
            /// <summary>
            /// Field 1, matched by key byte 8 in Deserialize. Varint values above long.MaxValue
            /// come back negative through the (long) cast.
            /// </summary>
            public long FollowingCount { get; set;}
            /// <summary>
            /// Field 2, matched by key byte 16.
            /// </summary>
            public long FollowerCount { get; set;}
            /// <summary>
            /// Field 3, matched by key byte 24.
            /// </summary>
            public long FollowStatus { get; set;}
      /// <summary>
      /// Reads from the current position to end of stream, so the stream must hold only this
      /// message. Any trailing bytes would be parsed as further FollowInfo fields.
      /// </summary>
      public static FollowInfo Deserialize(global::System.IO.Stream stream)
      {
        var instance = new FollowInfo();
        Deserialize(stream, instance);
        return instance;
      }
      /// <summary>
      /// Fills a new instance through the length-delimited overload that takes an instance.
      /// </summary>
      public static FollowInfo DeserializeLengthDelimited(global::System.IO.Stream stream)
      {
        var instance = new FollowInfo();
        DeserializeLengthDelimited(stream, instance);
        return instance;
      }
      /// <summary>
      /// Fills a new instance through the overload that takes an explicit byte count, length.
      /// </summary>
      public static FollowInfo DeserializeLength(global::System.IO.Stream stream, int length)
      {
        var instance = new FollowInfo();
        DeserializeLength(stream, length, instance);
        return instance;
      }
      /// <summary>
      /// Wraps buffer in a MemoryStream, so the entire array is parsed as one message.
      /// </summary>
      public static FollowInfo Deserialize(byte[] buffer)
      {
        var instance = new FollowInfo();
        using (var ms = new global::System.IO.MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }
      /// <summary>
      /// Merges into an existing instance. Properties whose fields are missing from buffer keep
      /// their current values, and the same instance is returned.
      /// </summary>
      public static FollowInfo Deserialize(byte[] buffer, FollowInfo instance)
      {
        using (var ms = new global::System.IO.MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }
      /// <summary>
      /// Parses keys until ReadByte returns -1. There is no length limit, so end of stream is the
      /// only normal exit. Properties not on the wire keep their old values, and a field that
      /// appears twice ends with its last value.
      /// </summary>
      public static FollowInfo Deserialize(global::System.IO.Stream stream, FollowInfo instance)
      {
        while (true)
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            break;
          // Bytes 8, 16 and 24 are complete one-byte keys for fields 1, 2 and 3 with wire type 0.
          // They are matched directly without calling ReadKey.
          switch (keyByte)
          {
            case 8:
              // The varint is read as unsigned and then cast. A value written from a negative
              // long, such as 18446744073709551615, comes back as -1.
              instance.FollowingCount = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              break;
            case 16:
              instance.FollowerCount = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              break;
            case 24:
              instance.FollowStatus = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              break;
            // Any other byte starts a key, which ReadKey completes from the stream. For example, 9
            // is field 1 with wire type 1: it does not match case 8, so it is skipped instead of
            // being read into FollowingCount.
            default:
              var key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                // Protobuf has no field 0, so a key that decodes to it signals a corrupt or
                // misaligned stream.
                case 0:
                  throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              // Unknown fields are skipped according to their wire type. Nothing here stores them,
              // so they are not carried into the instance.
              global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              break;
          }
        }
        return instance;
      }
    }
  }
}
