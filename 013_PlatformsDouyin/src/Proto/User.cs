/*
 * Holds a user record and fills it from protocol buffer wire data. Each Deserialize entry point
 * either creates a User or takes one from the caller, then hands off to the Deserialize(Stream,
 * User) loop. That loop reads one key at a time until the stream reports its end, picks the target
 * property from the key, and writes the decoded value there. Fields 1 to 15 are matched directly
 * by their single key byte. Higher fields go through ProtocolParser.ReadKey and a second switch on
 * field number. Scalars overwrite earlier values, nested messages merge into an object already
 * present, and the three image lists append, so reusing an instance accumulates data across calls.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
  public partial class User
  {
    /// <summary>
    /// Filled from field 1001 as a varint boolean. The boolean flags from here through
    /// AllowUseLinkmic map to fields 1001 to 1010 in declaration order. Each has a two-byte key and
    /// is decoded by the inner switch.
    /// </summary>
    public bool AllowBeLocated { get; set; }

    public bool AllowFindByContacts { get; set; }

    public bool AllowOthersDownloadVideo { get; set; }

    public bool AllowOthersDownloadWhenSharingVideo { get; set; }

    public bool AllowShareShowProfile { get; set; }

    public bool AllowShowInGossip { get; set; }

    public bool AllowShowMyAction { get; set; }

    public bool AllowStrangeComment { get; set; }

    public bool AllowUnfollowerComment { get; set; }

    public bool AllowUseLinkmic { get; set; }

    /// <summary>
    /// Filled from field 1011. If an object is already present, a repeated occurrence merges into
    /// it instead of replacing it. WebcastAnchorLevel has the same type but comes from field 42, so
    /// the two are separate objects that the parser never links.
    /// </summary>
    public User.AnchorLevel AnchorLevelField { get; set; }

    /// <summary>
    /// Filled from field 1012. A later occurrence of the field merges into the existing Image
    /// rather than replacing it.
    /// </summary>
    public Image AvatarJpg { get; set; }

    public string BgImgUrl { get; set; }

    public string BirthdayDescription { get; set; }

    public bool BirthdayValid { get; set; }

    /// <summary>
    /// Comes from field 1016. Like the other int properties, it holds only the low 32 bits of the
    /// decoded 64-bit varint.
    /// </summary>
    public int BlockStatus { get; set; }

    public int CommentRestrict { get; set; }

    public string Constellation { get; set; }

    public int DisableIchat { get; set; }

    /// <summary>
    /// Comes from field 1020 and is stored as a long. DisableIchat (1019) and IchatRestrictType
    /// (1027) are read as ints.
    /// </summary>
    public long EnableIchatImg { get; set; }

    /// <summary>
    /// Comes from field 1021. Experience comes from field 13, and the parser fills each
    /// independently; neither overrides the other.
    /// </summary>
    public int Exp { get; set; }

    public long FanTicketCount { get; set; }

    public bool FoldStrangerChat { get; set; }

    public long FollowStatus { get; set; }

    public bool HotsoonVerified { get; set; }

    public string HotsoonVerifiedReason { get; set; }

    public int IchatRestrictType { get; set; }

    /// <summary>
    /// Comes from field 1028 as a string and is never compared with or derived from Id (field 1). A
    /// message may carry either, both, or values that disagree.
    /// </summary>
    public string IdStr { get; set; }

    public bool IsFollower { get; set; }

    public bool IsFollowing { get; set; }

    public bool NeedProfileGuide { get; set; }

    /// <summary>
    /// Comes from field 1032. PayScore below is the separate field 34, and both can be set in one
    /// message.
    /// </summary>
    public long PayScores { get; set; }

    /// <summary>
    /// The push flags from here through PushVideoRecommend map to fields 1033 to 1040 in
    /// declaration order, each read as a varint boolean.
    /// </summary>
    public bool PushCommentStatus { get; set; }

    public bool PushDigg { get; set; }

    public bool PushFollow { get; set; }

    public bool PushFriendAction { get; set; }

    public bool PushIchat { get; set; }

    public bool PushStatus { get; set; }

    public bool PushVideoPost { get; set; }

    public bool PushVideoRecommend { get; set; }

    /// <summary>
    /// Comes from field 1041. The nested stats message is created on first sight and merged into on
    /// later occurrences.
    /// </summary>
    public User.UserStats Stats { get; set; }

    public bool VerifiedMobile { get; set; }

    public string VerifiedReason { get; set; }

    /// <summary>
    /// Comes from field 1, whose single key byte is 8. The unsigned varint is cast to long, so
    /// values of 2^63 or more come out negative.
    /// </summary>
    public long Id { get; set; }

    public long ShortId { get; set; }

    public string Nickname { get; set; }

    /// <summary>
    /// Comes from field 4. The cast from the 64-bit varint keeps the low 32 bits, so a negative
    /// int32 written as a ten-byte sign-extended varint, such as -1 as all ones, still reads back
    /// as -1.
    /// </summary>
    public int Gender { get; set; }

    public string Signature { get; set; }

    public int Level { get; set; }

    /// <summary>
    /// Comes from field 7, key byte 56. It is stored as the raw varint value with no conversion to
    /// a date type.
    /// </summary>
    public long Birthday { get; set; }

    public string Telephone { get; set; }

    /// <summary>
    /// AvatarThumb, AvatarMedium and AvatarLarge come from fields 9, 10 and 11 (key bytes 74, 82,
    /// 90). Each is merged into an existing Image when one is already set.
    /// </summary>
    public Image AvatarThumb { get; set; }

    public Image AvatarMedium { get; set; }

    public Image AvatarLarge { get; set; }

    public bool Verified { get; set; }

    public int Experience { get; set; }

    public string City { get; set; }

    public int Status { get; set; }

    /// <summary>
    /// Comes from field 16, the lowest field number whose key needs two bytes. For a varint, the
    /// key 16&lt;&lt;3 = 128 is encoded as 0x80 0x01.
    /// </summary>
    public long CreateTime { get; set; }

    public long ModifyTime { get; set; }

    public int Secret { get; set; }

    public string ShareQrcodeUri { get; set; }

    public int IncomeSharePercent { get; set; }

    /// <summary>
    /// Repeated field 21. Each occurrence appends one Image. Deserialize creates the list when it
    /// is null, so after parsing it is never null even when no badge was sent.
    /// </summary>
    public List<Image> BadgeImageList { get; set; }

    public User.FollowInfo FollowInfoField { get; set; }

    public User.PayGrade PayGradeField { get; set; }

    public User.FansClub FansClubField { get; set; }

    public User.Border BorderField { get; set; }

    public string SpecialId { get; set; }

    public Image AvatarBorder { get; set; }

    public Image Medal { get; set; }

    /// <summary>
    /// RealTimeIcons (field 29) and NewRealTimeIcons (field 30) are repeated and append in stream
    /// order. Like BadgeImageList, both are created empty when null.
    /// </summary>
    public List<Image> RealTimeIcons { get; set; }

    public List<Image> NewRealTimeIcons { get; set; }

    public long TopVipNo { get; set; }

    public User.UserAttr UserAttrField { get; set; }

    public User.OwnRoom OwnRoomField { get; set; }

    public long PayScore { get; set; }

    public long TicketCount { get; set; }

    public User.AnchorInfo AnchorInfoField { get; set; }

    /// <summary>
    /// Comes from field 37. The varint is narrowed to int and cast to the enum, so a number with no
    /// named member is still stored as is.
    /// </summary>
    public LinkmicStatus LinkMicStats { get; set; }

    public string DisplayId { get; set; }

    public bool WithCommercePermission { get; set; }

    public bool WithFusionShopEntry { get; set; }

    public long TotalRechargeDiamondCount { get; set; }

    /// <summary>
    /// Comes from field 42. It is an AnchorLevel like AnchorLevelField (field 1011), but the two
    /// are kept apart.
    /// </summary>
    public User.AnchorLevel WebcastAnchorLevel { get; set; }

    public string VerifiedContent { get; set; }

    public User.AuthorStats AuthorStatsField { get; set; }

    /// <summary>
    /// Builds a fresh User and fills it from the stream. The core loop stops only when ReadByte
    /// returns -1, so the stream must end where this message ends, or trailing bytes are read as
    /// more fields.
    /// </summary>
    public static User Deserialize(Stream stream)
    {
      User instance = new User();
      User.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Creates an empty User and lets the instance overload of the same name fill it. Use this
    /// entry point when the message is preceded by a length prefix instead of ending with the
    /// stream.
    /// </summary>
    public static User DeserializeLengthDelimited(Stream stream)
    {
      User instance = new User();
      User.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Creates an empty User and passes the caller's byte count to the instance overload. This is
    /// the entry point for a message whose size is known from outside.
    /// </summary>
    public static User DeserializeLength(Stream stream, int length)
    {
      User instance = new User();
      User.DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// Treats the whole buffer as one message. The buffer is wrapped in a MemoryStream, and the
    /// using block disposes the stream once parsing finishes.
    /// </summary>
    public static User Deserialize(byte[] buffer)
    {
      User instance = new User();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        User.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Merges the buffer into an existing instance and returns that same object. Scalars in the
    /// buffer overwrite current values, and the lists gain items rather than being cleared.
    /// </summary>
    public static User Deserialize(byte[] buffer, User instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        User.Deserialize(memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads keys until end of stream and dispatches each to its property. Every branch ends with
    /// continue, so the only exits are the break at end of stream and the exception for field 0.
    /// </summary>
    public static User Deserialize(Stream stream, User instance)
    {
      // The repeated fields call Add on these lists, so they must exist before the loop starts. An
      // instance that already has lists keeps its items, and new ones are appended.
      if (instance.BadgeImageList == null)
        instance.BadgeImageList = new List<Image>();
      if (instance.RealTimeIcons == null)
        instance.RealTimeIcons = new List<Image>();
      if (instance.NewRealTimeIcons == null)
        instance.NewRealTimeIcons = new List<Image>();
      // Each pass consumes one key and its value. A value read by a nested parser or by SkipKey
      // must leave the stream positioned on the next key.
      while (true)
      {
        // Returns 0 to 255 for a key byte, or -1 once the stream is exhausted; -1 is the normal
        // way the loop ends.
        int keyByte = stream.ReadByte();
        if (keyByte != -1)
        {
          // Matches raw key bytes. A key is field<<3 | wiretype, and fields 1 to 15 fit in one
          // byte. Value 8 means field 1 as varint (wire type 0), and 26 means field 3 as
          // length-delimited (3<<3 | 2).
          switch (keyByte)
          {
            case 8:
              instance.Id = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.ShortId = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            // 26 = 3<<3 | 2, field 3 as a length-delimited UTF-8 string. A repeated occurrence
            // replaces the earlier string.
            case 26:
              instance.Nickname = ProtocolParser.ReadString(stream);
              continue;
            case 32:
              // 32 = field 4 as varint. The ulong-to-int cast runs in C#'s default unchecked
              // context, so it truncates instead of throwing on large values.
              instance.Gender = (int) ProtocolParser.ReadUInt64(stream);
              continue;
            case 42:
              instance.Signature = ProtocolParser.ReadString(stream);
              continue;
            case 48:
              instance.Level = (int) ProtocolParser.ReadUInt64(stream);
              continue;
            case 56:
              instance.Birthday = (long) ProtocolParser.ReadUInt64(stream);
              continue;
            case 66:
              instance.Telephone = ProtocolParser.ReadString(stream);
              continue;
            // 74 = 9<<3 | 2. The first occurrence allocates the Image. Later ones are decoded into
            // the existing object so their fields merge, as protobuf specifies for repeated
            // singular messages.
            case 74:
              if (instance.AvatarThumb == null)
              {
                instance.AvatarThumb = Image.DeserializeLengthDelimited(stream);
                continue;
              }
              Image.DeserializeLengthDelimited(stream, instance.AvatarThumb);
              continue;
            case 82:
              if (instance.AvatarMedium == null)
              {
                instance.AvatarMedium = Image.DeserializeLengthDelimited(stream);
                continue;
              }
              Image.DeserializeLengthDelimited(stream, instance.AvatarMedium);
              continue;
            case 90:
              if (instance.AvatarLarge == null)
              {
                instance.AvatarLarge = Image.DeserializeLengthDelimited(stream);
                continue;
              }
              Image.DeserializeLengthDelimited(stream, instance.AvatarLarge);
              continue;
            // 96 = field 12 as varint, decoded as a boolean rather than kept as a number.
            case 96:
              instance.Verified = ProtocolParser.ReadBool(stream);
              continue;
            case 104:
              instance.Experience = (int) ProtocolParser.ReadUInt64(stream);
              continue;
            case 114:
              instance.City = ProtocolParser.ReadString(stream);
              continue;
            // 120 = 15<<3 | 0. This is the highest field number that still fits in a single key
            // byte, so every field after it is handled in the default branch.
            case 120:
              instance.Status = (int) ProtocolParser.ReadUInt64(stream);
              continue;
            // Reached for two kinds of key. The first is a byte with its high bit set, which
            // starts a multi-byte key for fields 16 and up; ReadKey reads the rest of the varint
            // starting from this byte. The second is a field 1 to 15 arriving with a wire type the
            // cases above do not expect.
            default:
              Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
              // This switch is on the decoded field number, not on the raw byte. So case 16 here
              // is CreateTime (field 16), while byte 16 above is ShortId (field 2).
              switch (key.Field)
              {
                // A field number of 0 is never valid in protobuf and means the stream is
                // misaligned or corrupt, so parsing stops with an exception instead of guessing.
                case 0:
                  throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                // Field 16 only reaches this branch through a two-byte key such as 0x80 0x01. Only
                // a varint key makes it read the timestamp.
                case 16:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.CreateTime = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 17:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.ModifyTime = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 18:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.Secret = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 19:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.ShareQrcodeUri = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 20:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.IncomeSharePercent = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                // Repeated field: every occurrence adds a new Image to the end. Nothing
                // deduplicates them, so the same image sent twice appears twice.
                case 21:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.BadgeImageList.Add(Image.DeserializeLengthDelimited(stream));
                    continue;
                  }
                  continue;
                // From here on, nested message fields follow one pattern: allocate on first
                // occurrence, then decode later occurrences into the same object so their contents
                // merge.
                case 22:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.FollowInfoField == null)
                    {
                      instance.FollowInfoField = User.FollowInfo.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.FollowInfo.DeserializeLengthDelimited(stream, instance.FollowInfoField);
                    continue;
                  }
                  continue;
                case 23:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.PayGradeField == null)
                    {
                      instance.PayGradeField = User.PayGrade.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.PayGrade.DeserializeLengthDelimited(stream, instance.PayGradeField);
                    continue;
                  }
                  continue;
                case 24:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.FansClubField == null)
                    {
                      instance.FansClubField = User.FansClub.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.FansClub.DeserializeLengthDelimited(stream, instance.FansClubField);
                    continue;
                  }
                  continue;
                case 25:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.BorderField == null)
                    {
                      instance.BorderField = User.Border.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.Border.DeserializeLengthDelimited(stream, instance.BorderField);
                    continue;
                  }
                  continue;
                case 26:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.SpecialId = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 27:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.AvatarBorder == null)
                    {
                      instance.AvatarBorder = Image.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    Image.DeserializeLengthDelimited(stream, instance.AvatarBorder);
                    continue;
                  }
                  continue;
                case 28:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.Medal == null)
                    {
                      instance.Medal = Image.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    Image.DeserializeLengthDelimited(stream, instance.Medal);
                    continue;
                  }
                  continue;
                case 29:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.RealTimeIcons.Add(Image.DeserializeLengthDelimited(stream));
                    continue;
                  }
                  continue;
                case 30:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.NewRealTimeIcons.Add(Image.DeserializeLengthDelimited(stream));
                    continue;
                  }
                  continue;
                case 31:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.TopVipNo = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 32:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.UserAttrField == null)
                    {
                      instance.UserAttrField = User.UserAttr.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.UserAttr.DeserializeLengthDelimited(stream, instance.UserAttrField);
                    continue;
                  }
                  continue;
                case 33:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.OwnRoomField == null)
                    {
                      instance.OwnRoomField = User.OwnRoom.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.OwnRoom.DeserializeLengthDelimited(stream, instance.OwnRoomField);
                    continue;
                  }
                  continue;
                case 34:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PayScore = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 35:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.TicketCount = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 36:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.AnchorInfoField == null)
                    {
                      instance.AnchorInfoField = User.AnchorInfo.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.AnchorInfo.DeserializeLengthDelimited(stream, instance.AnchorInfoField);
                    continue;
                  }
                  continue;
                case 37:
                  if (key.WireType == Wire.Varint)
                  {
                    // Two casts are needed: ulong to int, then int to the enum's underlying type.
                    // The enum value is not checked against its defined members.
                    instance.LinkMicStats = (LinkmicStatus) (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 38:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.DisplayId = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                // Booleans go through ReadBool, so field 39 yields true or false instead of the
                // raw number.
                case 39:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.WithCommercePermission = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 40:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.WithFusionShopEntry = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 41:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.TotalRechargeDiamondCount = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 42:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.WebcastAnchorLevel == null)
                    {
                      instance.WebcastAnchorLevel = User.AnchorLevel.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.AnchorLevel.DeserializeLengthDelimited(stream, instance.WebcastAnchorLevel);
                    continue;
                  }
                  continue;
                case 43:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.VerifiedContent = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 44:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.AuthorStatsField == null)
                    {
                      instance.AuthorStatsField = User.AuthorStats.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.AuthorStats.DeserializeLengthDelimited(stream, instance.AuthorStatsField);
                    continue;
                  }
                  continue;
                // Fields 1001 and up use two-byte keys. For example, 1001<<3 | 0 = 8008 is sent as
                // 0xC8 0x3E. 0xC8 has its high bit set, so it lands in the outer default branch,
                // and ReadKey decodes field 1001.
                case 1001:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowBeLocated = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1002:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowFindByContacts = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1003:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowOthersDownloadVideo = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1004:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowOthersDownloadWhenSharingVideo = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1005:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowShareShowProfile = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1006:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowShowInGossip = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1007:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowShowMyAction = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1008:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowStrangeComment = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1009:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowUnfollowerComment = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1010:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.AllowUseLinkmic = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                // 1011 is the only nested AnchorLevel outside field 42. It fills AnchorLevelField
                // and uses the same allocate-or-merge pattern.
                case 1011:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.AnchorLevelField == null)
                    {
                      instance.AnchorLevelField = User.AnchorLevel.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.AnchorLevel.DeserializeLengthDelimited(stream, instance.AnchorLevelField);
                    continue;
                  }
                  continue;
                case 1012:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.AvatarJpg == null)
                    {
                      instance.AvatarJpg = Image.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    Image.DeserializeLengthDelimited(stream, instance.AvatarJpg);
                    continue;
                  }
                  continue;
                case 1013:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.BgImgUrl = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 1014:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.BirthdayDescription = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 1015:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.BirthdayValid = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1016:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.BlockStatus = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1017:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.CommentRestrict = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1018:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.Constellation = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 1019:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.DisableIchat = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1020:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.EnableIchatImg = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1021:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.Exp = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1022:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.FanTicketCount = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1023:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.FoldStrangerChat = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1024:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.FollowStatus = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1025:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.HotsoonVerified = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1026:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.HotsoonVerifiedReason = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 1027:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.IchatRestrictType = (int) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1028:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.IdStr = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                case 1029:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.IsFollower = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1030:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.IsFollowing = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1031:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.NeedProfileGuide = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1032:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PayScores = (long) ProtocolParser.ReadUInt64(stream);
                    continue;
                  }
                  continue;
                case 1033:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushCommentStatus = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1034:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushDigg = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1035:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushFollow = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1036:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushFriendAction = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1037:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushIchat = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1038:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushStatus = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1039:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushVideoPost = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1040:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.PushVideoRecommend = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                // Field 1041 is the only nested message in the 1000 range besides 1011 and 1012.
                // It is filled or merged like the others.
                case 1041:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    if (instance.Stats == null)
                    {
                      instance.Stats = User.UserStats.DeserializeLengthDelimited(stream);
                      continue;
                    }
                    User.UserStats.DeserializeLengthDelimited(stream, instance.Stats);
                    continue;
                  }
                  continue;
                case 1042:
                  if (key.WireType == Wire.Varint)
                  {
                    instance.VerifiedMobile = ProtocolParser.ReadBool(stream);
                    continue;
                  }
                  continue;
                case 1043:
                  if (key.WireType == Wire.LengthDelimited)
                  {
                    instance.VerifiedReason = ProtocolParser.ReadString(stream);
                    continue;
                  }
                  continue;
                // Any field number not listed is skipped according to its wire type, so newer
                // senders can add fields without breaking this parser. This also covers fields 1
                // to 15 sent with an unexpected wire type; for example, byte 10 (field 1 as
                // length-delimited) is skipped instead of filling Id.
                default:
                  ProtocolParser.SkipKey(stream, key);
                  continue;
              }
          }
        }
        else
          break;
      }
      // Returns the same object it was given, so callers that pass their own instance can chain on
      // the result.
      return instance;
    }
  }
}
