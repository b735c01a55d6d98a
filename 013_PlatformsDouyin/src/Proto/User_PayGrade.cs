/*
 * Reads a protobuf-encoded pay-grade record into a PayGrade object. The byte-array and stream
 * overloads of Deserialize create or accept an instance, wrap a byte array in a MemoryStream where
 * needed, and pass it to Deserialize(Stream, PayGrade), which loops over field keys until the
 * stream ends. Fields 1 to 15 have one-byte keys and are matched directly. Higher field numbers
 * arrive as multi-byte keys, which are decoded with ProtocolParser.ReadKey and then dispatched by
 * field number and wire type. Nested images are merged into existing objects when present, and
 * unrecognized fields are skipped.
 */
using System.Collections.Generic;
using System.IO;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto 
{
	public partial class User
	{
		public partial class PayGrade
		{
			#region Standard static Serializer methods
			
			/// <summary>
			/// Reads fields until the stream reports its end, so the stream must hold exactly this
			/// one message; any bytes after it would be parsed as more PayGrade fields.
			/// </summary>
			public static PayGrade Deserialize(Stream stream)
			{
				PayGrade instance = new PayGrade();
				Deserialize(stream, instance);
				return instance;
			}
			
			public static PayGrade DeserializeLengthDelimited(Stream stream)
			{
				PayGrade instance = new PayGrade();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}
			
			public static PayGrade DeserializeLength(Stream stream, int length)
			{
				PayGrade instance = new PayGrade();
				DeserializeLength(stream, length, instance);
				return instance;
			}
			
			public static PayGrade Deserialize(byte[] buffer)
			{
				PayGrade instance = new PayGrade();
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			/// <summary>
			/// Fills the caller's instance rather than a new one, so fields absent from buffer keep
			/// their previous values and new GradeIconList entries are appended to whatever it
			/// already holds.
			/// </summary>
			public static PayGrade Deserialize(byte[] buffer, PayGrade instance)
			{
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			public static PayGrade Deserialize(Stream stream, PayGrade instance)
			{				
				// The repeated GradeIcon field is added to one entry at a time, so the list must
				// exist before the loop; an existing list is kept and extended, not cleared.
				if(instance.GradeIconList == null)
					instance.GradeIconList = new List<PayGrade.GradeIcon>();
				while (true)
				{
					// A key is (field << 3) | wireType, so field 1 as a varint is 8 and field 2
					// length-delimited is 18. ReadByte returning -1 is the normal way out of the
					// loop.
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						break;
					

					switch (keyByte)
					{
						case 8:
							// Varints are read as unsigned and then cast, so a negative int64 sent
							// as a ten-byte varint keeps its sign; all ones becomes -1.
							instance.TotalDiamondCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
						
							// If an image already exists it is filled in place, so a second
							// occurrence of field 2 merges into it instead of replacing it. The
							// same pattern is used for every Image field below.
							if(instance.DiamondIcon == null)
								instance.DiamondIcon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.DiamondIcon);
							continue;
						case 26:
							instance.Name = ProtocolParser.ReadString(stream);
							continue;
						case 34:
						
							if(instance.Icon == null)
								instance.Icon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.Icon);
							continue;
						case 42:
							instance.NextName = ProtocolParser.ReadString(stream);
							continue;
						case 48:
							instance.Level = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 58:
						
							if(instance.NextIcon == null)
								instance.NextIcon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.NextIcon);
							continue;
						case 64:
							instance.NextDiamond = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 72:
							instance.NowDiamond = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 80:
							instance.ThisGradeMinDiamond = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 88:
							instance.ThisGradeMaxDiamond = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 96:
							instance.PayDiamondBak = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 106:
							instance.GradeDescribe = ProtocolParser.ReadString(stream);
							continue;
						case 114:
							// Key 114 is field 14, length-delimited. Each occurrence adds one
							// GradeIcon, so the order in the stream becomes the list order.
							instance.GradeIconList.Add(GradeIcon.DeserializeLengthDelimited(stream));
							continue;
						case 120:
							// Key 120 is field 15, the last field number whose key fits in a
							// single varint byte.
							instance.ScreenChatType = (long)ProtocolParser.ReadUInt64(stream);
							continue;


						default:
							// Field numbers of 16 and above need a key of two or more bytes. For
							// example, field 16 length-delimited is 130, encoded as 0x82 0x01, so
							// its first byte lands here and ReadKey reads the remaining bytes to
							// recover the field and wire type.
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            switch (key.Field)
                            {
                                case 0:
                                    // Field 0 is never valid in protobuf, so reaching it means the
                                    // stream is misaligned or corrupt.
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");                                         
							case 16:
							// Extended fields are read only when the wire type matches the
							// expected one.
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.ImIcon == null)
									instance.ImIcon = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.ImIcon);
								break;
							}										
							break;
								case 17:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.ImIconWithLevel == null)
									instance.ImIconWithLevel = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.ImIconWithLevel);
								break;
							}										
							break;
								case 18:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.LiveIcon == null)
									instance.LiveIcon = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.LiveIcon);
								break;
							}										
							break;
								case 19:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.NewImIconWithLevel == null)
									instance.NewImIconWithLevel = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.NewImIconWithLevel);
								break;
							}										
							break;
								case 20:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.NewLiveIcon == null)
									instance.NewLiveIcon = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.NewLiveIcon);
								break;
							}										
							break;
								case 21:
							if(key.WireType == Wire.Varint)
							{
								instance.UpgradeNeedConsume = (long)ProtocolParser.ReadUInt64(stream);
								break;
							}										
							break;
								case 22:
							if(key.WireType == Wire.LengthDelimited)
							{
								instance.NextPrivileges = ProtocolParser.ReadString(stream);
								break;
							}										
							break;
								case 23:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.Background == null)
									instance.Background = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.Background);
								break;
							}										
							break;
								case 24:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.BackgroundBack == null)
									instance.BackgroundBack = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.BackgroundBack);
								break;
							}										
							break;
								case 25:
							if(key.WireType == Wire.Varint)
							{
								instance.Score = (long)ProtocolParser.ReadUInt64(stream);
								break;
							}										
							break;
								// Field 1001 length-delimited has key 8010, encoded as 0xCA 0x3E,
								// and also arrives through ReadKey.
								case 1001:
							if(key.WireType == Wire.LengthDelimited)
							{
								instance.GradeBanner = ProtocolParser.ReadString(stream);
								break;
							}										
							break;
								case 1002:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.ProfileDialogBg == null)
									instance.ProfileDialogBg = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBg);
								break;
							}										
							break;
								case 1003:
							if(key.WireType == Wire.LengthDelimited)
							{
								if(instance.ProfileDialogBgBack == null)
									instance.ProfileDialogBgBack = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBgBack);
								break;
							}										
							break;
								default:
									// Unknown fields are consumed according to their wire type, so
									// messages carrying extra fields still parse.
									ProtocolParser.SkipKey(stream, key);
									break;
							}
							break;
					}
				}
				
		
				return instance;	
			}
			#endregion
			
			/// <summary>
			/// Integer properties stay 0 and reference properties stay null when the stream lacks
			/// them; only GradeIconList is guaranteed non-null after Deserialize(Stream, PayGrade).
			/// </summary>
			public long TotalDiamondCount { get; set; }
			public Image DiamondIcon { get; set; }
			public string Name { get; set; }
			public Image Icon { get; set; }
			public string NextName { get; set; }
			public long Level { get; set; }
			public Image NextIcon { get; set; }
			public long NextDiamond { get; set; }
			public long NowDiamond { get; set; }
			public long ThisGradeMinDiamond { get; set; }
			public long ThisGradeMaxDiamond { get; set; }
			public long PayDiamondBak { get; set; }
			public string GradeDescribe { get; set; }
			public List<PayGrade.GradeIcon> GradeIconList { get; set; }
			public long ScreenChatType { get; set; }
			public Image ImIcon { get; set; }
			public Image ImIconWithLevel { get; set; }
			public Image LiveIcon { get; set; }
			public Image NewImIconWithLevel { get; set; }
			public Image NewLiveIcon { get; set; }
			public long UpgradeNeedConsume { get; set; }
			public string NextPrivileges { get; set; }
			public Image Background { get; set; }
			public Image BackgroundBack { get; set; }
			public long Score { get; set; }
			public string GradeBanner { get; set; }
			public Image ProfileDialogBg { get; set; }
			public Image ProfileDialogBgBack { get; set; }
		}
			
	}
	
}
