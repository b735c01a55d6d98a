/*
 * Reads and writes the PayGrade message and its nested GradeIcon entries in the protocol buffers
 * wire format, using the SilentOrbit ProtocolParser helpers for varints, strings and keys, and
 * Image's own methods for every image-valued field. The two PayGrade readers share one loop.
 * Single-byte keys for fields 1 to 15 are matched directly, longer keys are decoded with ReadKey
 * and matched by field number, and unknown field numbers are skipped. Both readers then require
 * the stream to stop exactly at the computed end. Serialize throws for any missing string or image
 * and builds each nested message in a pooled MemoryStream so its length can be written before its
 * bytes. GradeIcon routes its stream readers into one Read method that hands a per-field callback
 * to ReadFields, and its writer omits a null Icon or LevelStr.
 */
namespace Platforms.Douyin.Proto { 
	
	public partial class User { 
	
		public partial class PayGrade {

			/// <summary>
			/// Fills an existing, non-null instance from a varint length prefix followed by that
			/// many bytes of fields. Fields absent from the input keep whatever values the instance
			/// already held, so passing a reused instance merges into it rather than replacing it.
			/// </summary>
			public static User.PayGrade DeserializeLengthDelimited(global::System.IO.Stream stream, User.PayGrade instance)
			{
				// The list is created only when missing, so entries already in a reused instance
				// stay and new field-14 entries are appended after them.
				if(instance.GradeIconList == null)
					instance.GradeIconList = new global::System.Collections.Generic.List<User.PayGrade.GradeIcon>();
				// The prefix is read as a 32-bit varint and widened to long before the position is
				// added.
				var length = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
				// Adding the position reached after the prefix turns the relative length into an
				// absolute end offset: a prefix of 40 that finishes at offset 5 gives an end of
				// 45.
				length += stream.Position;
				// Each pass consumes one field, and nested reads move Position forward, so the
				// loop ends once the end offset is reached or passed.
				while (stream.Position < length)
				{
					// Only the first key byte is read here. Keys for field numbers 1 to 15 fit in
					// one byte as field << 3 | wire type, so they can be matched without varint
					// decoding.
					var key = stream.ReadByte();
					// ReadByte returns -1 at end of stream, which means the prefix promised more
					// bytes than exist.
					if(key == -1)
						throw new global::System.IO.EndOfStreamException();
					switch (key)
					{
			
						// 8 is field 1 << 3 | 0 (varint). Int64 values travel as unsigned varints,
						// and the cast back to long in an unchecked context restores negative
						// numbers from their two's-complement bits.
						case 8: 
							
							instance.TotalDiamondCount = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						// 18 is field 2 with wire type 2 (length-delimited). An image already
						// present is filled in place rather than replaced, the same pattern every
						// image field below follows.
						case 18: 
							
							if(instance.DiamondIcon == null)
								instance.DiamondIcon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.DiamondIcon);
							continue;
						// 26 is field 3, length-delimited. When a string field appears more than
						// once, each occurrence overwrites the earlier value, so the last one
						// wins.
						case 26: 
							
							instance.Name = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
							continue;
						case 34: 
							
							if(instance.Icon == null)
								instance.Icon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.Icon);
							continue;
						case 42: 
							
							instance.NextName = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
							continue;
						case 48: 
							
							instance.Level = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 58: 
							
							if(instance.NextIcon == null)
								instance.NextIcon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.NextIcon);
							continue;
						// 64, 72, 80, 88 and 96 are fields 8 to 12, each a varint read the same
						// way as field 1.
						case 64: 
							
							instance.NextDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 72: 
							
							instance.NowDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 80: 
							
							instance.ThisGradeMinDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 88: 
							
							instance.ThisGradeMaxDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 96: 
							
							instance.PayDiamondBak = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						// 106 is field 13 << 3 | 2, a length-delimited string.
						case 106: 
							
							instance.GradeDescribe = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
							continue;
						// 114 is field 14, length-delimited. Each occurrence becomes a new
						// GradeIcon appended to the list and is never merged with an existing
						// entry.
						case 114: 
							
							instance.GradeIconList.Add(User.PayGrade.GradeIcon.DeserializeLengthDelimited(stream));
							continue;
						// 120 is field 15 as a varint, the highest field number whose key still
						// fits in one byte, since 16 << 3 = 128 already needs a second varint
						// byte.
						case 120: 
							
							instance.ScreenChatType = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						// Any first byte not matched above lands here. That includes the first
						// byte of every multi-byte key and single-byte keys whose wire type
						// differs from the expected one: 10 is field 1 with wire type 2, is
						// decoded here, finds no field 1 case and is skipped.
						default:
							
							// ReadKey continues the varint that started with the byte already
							// consumed and splits it into field number and wire type.
							var field = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
							switch (field.Field)
							{
								// Field number 0 is not valid in the wire format, so reaching it
								// stops the read with an exception.
								case 0:
									throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								// Fields 16 to 25 and 1001 to 1003 have multi-byte keys, so they
								// are matched by decoded field number. Each one reads its value
								// only when the wire type is the one Serialize writes for it.
								case 16:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ImIcon == null)
											instance.ImIcon = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ImIcon);
										continue;
									}
								case 17:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ImIconWithLevel == null)
											instance.ImIconWithLevel = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ImIconWithLevel);
										continue;
									}
								case 18:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.LiveIcon == null)
											instance.LiveIcon = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.LiveIcon);
										continue;
									}
								case 19:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.NewImIconWithLevel == null)
											instance.NewImIconWithLevel = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.NewImIconWithLevel);
										continue;
									}
								case 20:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.NewLiveIcon == null)
											instance.NewLiveIcon = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.NewLiveIcon);
										continue;
									}
								case 21:
									{
										
										// Fields 21 and 25 are the only varints among the
										// multi-byte keys, so their wire type must be Varint
										// rather than LengthDelimited.
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.Varint)
											continue;
										instance.UpgradeNeedConsume = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
										continue;
									}
								case 22:
									{
										
										// Field 22 is a string despite its multi-byte key, so it
										// also needs LengthDelimited before ReadString runs.
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										instance.NextPrivileges = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
										continue;
									}
								case 23:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.Background == null)
											instance.Background = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.Background);
										continue;
									}
								case 24:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.BackgroundBack == null)
											instance.BackgroundBack = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.BackgroundBack);
										continue;
									}
								case 25:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.Varint)
											continue;
										instance.Score = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
										continue;
									}
								// Field numbers 1001 to 1003 make keys of 8010, 8018 and 8026,
								// which are still two varint bytes, as Serialize writes them.
								case 1001:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										instance.GradeBanner = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
										continue;
									}
								case 1002:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ProfileDialogBg == null)
											instance.ProfileDialogBg = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBg);
										continue;
									}
								case 1003:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ProfileDialogBgBack == null)
											instance.ProfileDialogBgBack = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBgBack);
										continue;
									}
							}
							
							// This is reached for field numbers with no case above. SkipKey uses
							// the wire type to pass over the payload so the next key is read from
							// the right position.
							global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
							continue;
					}
				}
			
				// A nested read that runs beyond the end offset leaves Position past it, and this
				// check turns that into an exception instead of a normal return.
				if (stream.Position != length)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

				// The same object that was passed in is returned.
				return instance;
			}

			/// <summary>
			/// This reader handles fields the same way as DeserializeLengthDelimited, but the
			/// caller supplies the byte count, so no length prefix is read from the stream here.
			/// </summary>
			public static User.PayGrade DeserializeLength(global::System.IO.Stream stream, int length, User.PayGrade instance)
			{
				if(instance.GradeIconList == null)
					instance.GradeIconList = new global::System.Collections.Generic.List<User.PayGrade.GradeIcon>();
				// The length is an int counted from the current Position. A length of 0 gives a
				// limit equal to Position, so the loop never runs and only the list initialisation
				// above takes effect.
				long limit = stream.Position + length;
				while (stream.Position < limit)
				{
					// The key dispatch below mirrors DeserializeLengthDelimited case for case, so
					// a field added or changed there must be changed here too.
					var key = stream.ReadByte();
					if(key == -1)
						throw new global::System.IO.EndOfStreamException();
					switch (key)
					{
			
						case 8: 
							
							instance.TotalDiamondCount = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 18: 
							
							if(instance.DiamondIcon == null)
								instance.DiamondIcon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.DiamondIcon);
							continue;
						case 26: 
							
							instance.Name = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
							continue;
						case 34: 
							
							if(instance.Icon == null)
								instance.Icon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.Icon);
							continue;
						case 42: 
							
							instance.NextName = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
							continue;
						case 48: 
							
							instance.Level = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 58: 
							
							if(instance.NextIcon == null)
								instance.NextIcon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.NextIcon);
							continue;
						case 64: 
							
							instance.NextDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 72: 
							
							instance.NowDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 80: 
							
							instance.ThisGradeMinDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 88: 
							
							instance.ThisGradeMaxDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 96: 
							
							instance.PayDiamondBak = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 106: 
							
							instance.GradeDescribe = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
							continue;
						case 114: 
							
							instance.GradeIconList.Add(User.PayGrade.GradeIcon.DeserializeLengthDelimited(stream));
							continue;
						case 120: 
							
							instance.ScreenChatType = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							
							// Multi-byte and unexpected keys are decoded fully here, as in the
							// length-prefixed reader.
							var field = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
							switch (field.Field)
							{
								case 0:
									throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								case 16:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ImIcon == null)
											instance.ImIcon = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ImIcon);
										continue;
									}
								case 17:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ImIconWithLevel == null)
											instance.ImIconWithLevel = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ImIconWithLevel);
										continue;
									}
								case 18:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.LiveIcon == null)
											instance.LiveIcon = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.LiveIcon);
										continue;
									}
								case 19:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.NewImIconWithLevel == null)
											instance.NewImIconWithLevel = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.NewImIconWithLevel);
										continue;
									}
								case 20:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.NewLiveIcon == null)
											instance.NewLiveIcon = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.NewLiveIcon);
										continue;
									}
								case 21:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.Varint)
											continue;
										instance.UpgradeNeedConsume = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
										continue;
									}
								case 22:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										instance.NextPrivileges = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
										continue;
									}
								case 23:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.Background == null)
											instance.Background = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.Background);
										continue;
									}
								case 24:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.BackgroundBack == null)
											instance.BackgroundBack = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.BackgroundBack);
										continue;
									}
								case 25:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.Varint)
											continue;
										instance.Score = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
										continue;
									}
								case 1001:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										instance.GradeBanner = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
										continue;
									}
								case 1002:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ProfileDialogBg == null)
											instance.ProfileDialogBg = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBg);
										continue;
									}
								case 1003:
									{
										
										if(field.WireType != global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Wire.LengthDelimited)
											continue;
										if(instance.ProfileDialogBgBack == null)
											instance.ProfileDialogBgBack = Image.DeserializeLengthDelimited(stream);
										else
											Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBgBack);
										continue;
									}
							}
							
							// Unknown field numbers are skipped according to their wire type.
							global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
							continue;
					}
				}
			
				// The read must end exactly at the caller's length, so a length shorter than the
				// fields it covers raises ProtocolBufferException.
				if (stream.Position != limit)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

				return instance;
			}
		
			/// <summary>
			/// Writes the message body with no outer length prefix. Each varint field is written
			/// even when zero, while each string and image field must be non-null.
			/// </summary>
			public static void Serialize(global::System.IO.Stream stream, User.PayGrade instance)
			{
				// A MemoryStream taken from the shared ProtocolParser.Stack serves as the scratch
				// buffer for nested images and grade icons, and it is pushed back at the end of
				// the method.
				var _ms = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
				// Key 8 is followed by the value, written as a varint with the long reinterpreted
				// as ulong.
				stream.WriteByte(8);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.TotalDiamondCount);
				// Each required check runs just before its own field, so when one throws, the
				// bytes of earlier fields are already in stream.
				if(instance.DiamondIcon == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("DiamondIcon is required by the proto specification.");
				stream.WriteByte(18);
				// Resetting the length clears what the previous nested field left in the buffer;
				// without it, each length would include earlier images.
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.DiamondIcon);
				// A nested message's size is known only once it has been fully built, which is why
				// it goes through the buffer: key, varint length, then the bytes copied out with
				// WriteTo.
				var _length2 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length2);
				_ms.WriteTo(stream);
				if(instance.Name == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Name is required by the proto specification.");
				stream.WriteByte(26);

				// Strings are UTF-8 encoded and written as a length-delimited payload, matching
				// ReadString on the reading side.
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
				if(instance.Icon == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Icon is required by the proto specification.");
				stream.WriteByte(34);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.Icon);
				var _length4 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length4);
				_ms.WriteTo(stream);
				if(instance.NextName == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("NextName is required by the proto specification.");
				stream.WriteByte(42);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.NextName));
				stream.WriteByte(48);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
				if(instance.NextIcon == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("NextIcon is required by the proto specification.");
				stream.WriteByte(58);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.NextIcon);
				var _length8 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length8);
				_ms.WriteTo(stream);
				stream.WriteByte(64);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.NextDiamond);
				stream.WriteByte(72);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.NowDiamond);
				stream.WriteByte(80);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ThisGradeMinDiamond);
				stream.WriteByte(88);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ThisGradeMaxDiamond);
				stream.WriteByte(96);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.PayDiamondBak);
				if(instance.GradeDescribe == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("GradeDescribe is required by the proto specification.");
				stream.WriteByte(106);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.GradeDescribe));
				// The list is optional. A null list and an empty list both write nothing, and both
				// read back as an empty list.
				if (instance.GradeIconList != null)
				{
					foreach(var instanceGradeIconList in instance.GradeIconList)
					{
						stream.WriteByte(114);
						_ms.SetLength(0);
						// Each entry is written as its own field-14 record with its own length,
						// which is how the reader's case 114 appends one GradeIcon per occurrence.
						User.PayGrade.GradeIcon.Serialize(_ms, instanceGradeIconList);
						var _lengthgradeIconiconList = (uint)_ms.Length;
						global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _lengthgradeIconiconList);
						_ms.WriteTo(stream);
					}
				}
				// Field 15 follows the list, so the byte order tracks field numbers, although the
				// readers accept fields in any order.
				stream.WriteByte(120);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ScreenChatType);
				if(instance.ImIcon == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("ImIcon is required by the proto specification.");
				// Two-byte keys start here. 130, 1 is the varint of 16 << 3 | 2 = 130: its low
				// seven bits, 2, plus the continuation bit 128 give 130, then 130 >> 7 = 1.
				stream.WriteByte(130);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.ImIcon);
				var _length16 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length16);
				_ms.WriteTo(stream);
				if(instance.ImIconWithLevel == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("ImIconWithLevel is required by the proto specification.");
				stream.WriteByte(138);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.ImIconWithLevel);
				var _length17 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length17);
				_ms.WriteTo(stream);
				if(instance.LiveIcon == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("LiveIcon is required by the proto specification.");
				stream.WriteByte(146);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.LiveIcon);
				var _length18 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length18);
				_ms.WriteTo(stream);
				if(instance.NewImIconWithLevel == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("NewImIconWithLevel is required by the proto specification.");
				stream.WriteByte(154);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.NewImIconWithLevel);
				var _length19 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length19);
				_ms.WriteTo(stream);
				if(instance.NewLiveIcon == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("NewLiveIcon is required by the proto specification.");
				stream.WriteByte(162);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.NewLiveIcon);
				var _length20 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length20);
				_ms.WriteTo(stream);
				// 168, 1 encodes 21 << 3 | 0 = 168, the varint key for UpgradeNeedConsume.
				stream.WriteByte(168);
				stream.WriteByte(1);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.UpgradeNeedConsume);
				if(instance.NextPrivileges == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("NextPrivileges is required by the proto specification.");
				// NextPrivileges is field 22, whose key 22 << 3 | 2 = 178 is written as 178, 1.
				stream.WriteByte(178);
				stream.WriteByte(1);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.NextPrivileges));
				if(instance.Background == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Background is required by the proto specification.");
				stream.WriteByte(186);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.Background);
				var _length23 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length23);
				_ms.WriteTo(stream);
				if(instance.BackgroundBack == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("BackgroundBack is required by the proto specification.");
				stream.WriteByte(194);
				stream.WriteByte(1);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.BackgroundBack);
				var _length24 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length24);
				_ms.WriteTo(stream);
				// 200, 1 encodes 25 << 3 = 200, the varint key for Score.
				stream.WriteByte(200);
				stream.WriteByte(1);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Score);
				if(instance.GradeBanner == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("GradeBanner is required by the proto specification.");
				// Field 1001 gives 1001 << 3 | 2 = 8010. Its low seven bits, 74, plus 128 give
				// 202, and 8010 >> 7 gives 62.
				stream.WriteByte(202);
				stream.WriteByte(62);

				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.GradeBanner));
				if(instance.ProfileDialogBg == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("ProfileDialogBg is required by the proto specification.");
				stream.WriteByte(210);
				stream.WriteByte(62);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.ProfileDialogBg);
				var _length27 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length27);
				_ms.WriteTo(stream);
				if(instance.ProfileDialogBgBack == null)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("ProfileDialogBgBack is required by the proto specification.");
				// 218, 62 is field 1003, key 8026, in the same two-byte form.
				stream.WriteByte(218);
				stream.WriteByte(62);
				_ms.SetLength(0);
				Image.Serialize(_ms, instance.ProfileDialogBgBack);
				var _length28 = (uint)_ms.Length;
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, _length28);
				_ms.WriteTo(stream);
				// Pushing the buffer back lets a later Pop hand it out again.
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(_ms);
			}

			/// <summary>
			/// Serializes into a fresh MemoryStream and copies it out with ToArray, so the result
			/// has no length prefix, and any exception from Serialize passes straight through.
			/// </summary>
			public static byte[] SerializeToBytes(User.PayGrade instance)
			{
				using (var ms = new global::System.IO.MemoryStream())
				{
					User.PayGrade.Serialize(ms, instance);
					return ms.ToArray();
				}
			}

			/// <summary>
			/// Writes the payload's byte count as a varint before the payload, the layout
			/// DeserializeLengthDelimited reads back. The whole message is built first because its
			/// size must come before it.
			/// </summary>
			public static void SerializeLengthDelimited(global::System.IO.Stream stream, User.PayGrade instance)
			{
				byte[] buffer = User.PayGrade.SerializeToBytes(instance);
				global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}
		
			public partial class GradeIcon {
				/// <summary>
				/// Field 1 is read and written as a length-delimited Image. It may stay null,
				/// because Serialize treats it as optional.
				/// </summary>
				public Image Icon { get; set; }

				/// <summary>
				/// Field 2 is written as a varint even when it is 0.
				/// </summary>
				public long IconDiamond { get; set; }

				public long Level { get; set; }

				/// <summary>
				/// Field 4; a null value means the field is left out on write.
				/// </summary>
				public string LevelStr { get; set; }

				/// <summary>
				/// Creates a new instance and reads into it without giving Read an end offset.
				/// </summary>
				public static User.PayGrade.GradeIcon Deserialize(global::System.IO.Stream stream)
				{
					var instance = new User.PayGrade.GradeIcon();
					User.PayGrade.GradeIcon.Deserialize(stream, instance);
					return instance;
				}

				/// <summary>
				/// Reads the varint length prefix itself, so the stream must be positioned at that
				/// prefix, not at the first field key.
				/// </summary>
				public static User.PayGrade.GradeIcon DeserializeLengthDelimited(global::System.IO.Stream stream)
				{
					var instance = new User.PayGrade.GradeIcon();
					User.PayGrade.GradeIcon.DeserializeLengthDelimited(stream, instance);
					return instance;
				}

				/// <summary>
				/// The caller passes the byte count that would otherwise come from the prefix.
				/// </summary>
				public static User.PayGrade.GradeIcon DeserializeLength(global::System.IO.Stream stream, int length)
				{
					var instance = new User.PayGrade.GradeIcon();
					User.PayGrade.GradeIcon.DeserializeLength(stream, length, instance);
					return instance;
				}

				/// <summary>
				/// Wraps the whole array in a MemoryStream and reads it without an end offset, so
				/// the array holds one GradeIcon body with no prefix.
				/// </summary>
				public static User.PayGrade.GradeIcon Deserialize(byte[] buffer)
				{
					var instance = new User.PayGrade.GradeIcon();
					using (var ms = new global::System.IO.MemoryStream(buffer))
						User.PayGrade.GradeIcon.Deserialize(ms, instance);
					return instance;
				}

				/// <summary>
				/// Works like the array overload above, but fills a caller-owned instance instead
				/// of a new one.
				/// </summary>
				public static User.PayGrade.GradeIcon Deserialize(byte[] buffer, User.PayGrade.GradeIcon instance)
				{
					using(var ms = new global::System.IO.MemoryStream(buffer))
						User.PayGrade.GradeIcon.Deserialize(ms, instance);
					return instance;
				}

				// Inner fields 1 Icon, 2 IconDiamond, 3 Level, 4 LevelStr.
				public static User.PayGrade.GradeIcon Deserialize(global::System.IO.Stream stream, User.PayGrade.GradeIcon instance)
				{
					// A null limit tells Read that no end position is known for this read.
					return Read(stream, null, instance);
				}

				public static User.PayGrade.GradeIcon DeserializeLengthDelimited(global::System.IO.Stream stream, User.PayGrade.GradeIcon instance)
				{
					// C# evaluates operands left to right, so ReadUInt32 consumes the prefix
					// before Position is read. The end offset therefore counts from the first
					// field key: a prefix of 12 that ends at offset 30 gives 42.
					return Read(stream, global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream) + stream.Position, instance);
				}

				public static User.PayGrade.GradeIcon DeserializeLength(global::System.IO.Stream stream, int length, User.PayGrade.GradeIcon instance)
				{
					// The length counts from the current Position, which must already be past any
					// prefix.
					return Read(stream, stream.Position + length, instance);
				}

				/// <summary>
				/// All three stream readers end here. ReadFields receives the limit and a callback
				/// for each decoded key, and the callback returns true for the four field numbers
				/// it reads and false for any other.
				/// </summary>
				static User.PayGrade.GradeIcon Read(global::System.IO.Stream stream, long? limit, User.PayGrade.GradeIcon instance)
				{
					ReadFields(stream, limit, key =>
					{
						switch (key.Field)
						{
							// Unlike PayGrade's readers, these cases match only key.Field and read
							// without checking the wire type.
							case 1:
								// An existing Icon is passed in to be filled; otherwise a new
								// Image is read and assigned.
								instance.Icon = instance.Icon == null ? Image.DeserializeLengthDelimited(stream) : Image.DeserializeLengthDelimited(stream, instance.Icon);
								return true;
							// Varint fields go through ulong and back to long, as in PayGrade.
							case 2: instance.IconDiamond = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream); return true;
							case 3: instance.Level = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream); return true;
							case 4: instance.LevelStr = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream); return true;
						}
						// Returning false reports the key as not handled by this message.
						return false;
					});
					// The instance passed in is returned once ReadFields has finished.
					return instance;
				}

				/// <summary>
				/// Writes fields 1 to 4 without an outer prefix. 10, 16, 24 and 34 are the one-byte
				/// keys 1 &lt;&lt; 3 | 2, 2 &lt;&lt; 3 | 0, 3 &lt;&lt; 3 | 0 and 4 &lt;&lt; 3 | 2.
				/// </summary>
				public static void Serialize(global::System.IO.Stream stream, User.PayGrade.GradeIcon instance)
				{
					if (instance.Icon != null)
					{
						stream.WriteByte(10);
						// The image is serialized to its own array first, then written as a
						// length-delimited field, the form Read's Image.DeserializeLengthDelimited
						// takes.
						global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, Image.SerializeToBytes(instance.Icon));
					}
					// IconDiamond and Level are always written, so a zero value still produces a
					// key and a one-byte varint.
					stream.WriteByte(16);
					global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.IconDiamond);
					stream.WriteByte(24);
					global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
					// Unlike PayGrade's required strings, a null LevelStr is simply left out, and
					// Read then leaves the property as it was.
					if (instance.LevelStr != null)
					{
						stream.WriteByte(34);
						global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.LevelStr));
					}
				}
			}
			
		}
	}
	
}
