/*
 * Decodes and encodes three parts of the User message in protocol buffer wire format: AuthorStats
 * counters, a Border holding a required Icon image and a level, and a FansClub holding a required
 * data record plus a list of preference entries. Each type reads a Stream in one of three ways:
 * until the stream ends, up to a boundary set by a varint length prefix, or up to a byte count the
 * caller gives. The byte-array overloads and the overloads without an instance wrap these by
 * creating a MemoryStream or a new object. Reads merge into the given instance, so fields absent
 * from the input keep their earlier values and repeated fields append. Writers emit the known
 * fields in field order, and each nested message is first written to a scratch stream borrowed
 * from ProtocolParser.Stack so that its length can go in front of it.
 */
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
namespace Platforms.Douyin.Proto
{
	public partial class User
	{
		public partial class AuthorStats
		{
			/// <summary>
			/// Reads key bytes until ReadByte returns -1, so the message must fill the rest of the
			/// stream; an empty stream returns the instance unchanged.
			/// </summary>
			public static AuthorStats Deserialize(Stream stream, AuthorStats instance)
			{
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
					{
						break;
					}
					
					// Each single-byte key is the field number shifted left three bits plus the
					// wire type, so 8, 16, 24, 32 and 40 are fields 1 to 5 encoded as varints
					// (wire type 0).
					switch (keyByte)
					{
						case 8:
							// The varint is read as ulong and cast to long, so a value above
							// long.MaxValue comes back negative; for example 18446744073709551615
							// becomes -1.
							instance.VideoTotalCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.VideoTotalPlayCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.VideoTotalShareCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.VideoTotalSeriesCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 40:
							instance.VarietyShowPlayCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							// Any other key, including a multi-byte key for a field number above
							// 15, is decoded from this first byte plus the bytes after it, then
							// skipped according to its wire type, so an unknown field does not
							// stop the read.
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							// No valid encoder writes field number 0, so it is treated as corrupt
							// input rather than skipped.
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				return instance;
			}
			
			/// <summary>
			/// Reads a varint length prefix first, then reads fields until that many bytes past the
			/// current position; the stream must report Position.
			/// </summary>
			public static AuthorStats DeserializeLengthDelimited(Stream stream, AuthorStats instance)
			{
				long length = ProtocolParser.ReadUInt32(stream);
				// Turns the relative length into an absolute end offset; for example, a prefix of
				// 12 read when Position is 3 gives an end of 15.
				length += stream.Position;
				while (stream.Position < length)
				{
					int keyByte = stream.ReadByte();
					// Unlike the unbounded reader, running out of bytes before the end offset is
					// an error, because the prefix promised more data.
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					
					switch (keyByte)
					{
						case 8:
							instance.VideoTotalCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.VideoTotalPlayCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.VideoTotalShareCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.VideoTotalSeriesCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 40:
							instance.VarietyShowPlayCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				// The loop only checks the boundary between fields, so a last field that starts
				// before the end but runs past it leaves Position beyond the end and is rejected
				// here; with an end of 15, a field ending at 16 throws.
				if(stream.Position != length)
					throw new ProtocolBufferException("Read past max limit");
				return instance;
			}
			
			/// <summary>
			/// Handles fields the same way as DeserializeLengthDelimited, but the caller supplies
			/// the byte count and no prefix is read; a length of 0 returns the instance unchanged.
			/// </summary>
			public static AuthorStats DeserializeLength(Stream stream, int length, AuthorStats instance)
			{
				long endPosition = stream.Position + length;
				while (stream.Position < endPosition)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					
					switch (keyByte)
					{
						case 8:
							instance.VideoTotalCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.VideoTotalPlayCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.VideoTotalShareCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.VideoTotalSeriesCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 40:
							instance.VarietyShowPlayCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				// Rejects a field that straddles endPosition, as the prefixed reader does.
				if(stream.Position != endPosition)
					throw new ProtocolBufferException("Read past max limit");
				return instance;
			}
			
			
			/// <summary>
			/// Writes all five counters on every call, zeros included, each as its key byte
			/// followed by the value as an unsigned varint.
			/// </summary>
			public static void Serialize(Stream stream, AuthorStats instance)
			{
				var msfield_stream = ProtocolParser.Stack.Pop();
				stream.WriteByte(8);
				// A negative count is reinterpreted as ulong, so -1 is written as ulong.MaxValue
				// and takes ten varint bytes; the cast in the readers turns it back into -1.
				ProtocolParser.WriteUInt64(stream, (ulong)instance.VideoTotalCount);
				stream.WriteByte(16);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.VideoTotalPlayCount);
				stream.WriteByte(24);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.VideoTotalShareCount);
				stream.WriteByte(32);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.VideoTotalSeriesCount);
				stream.WriteByte(40);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.VarietyShowPlayCount);
				ProtocolParser.Stack.Push(msfield_stream);
			}
			/// <summary>
			/// Serializes into a fresh MemoryStream and copies out its contents, so the full length
			/// is known before any prefix is written.
			/// </summary>
			public static byte[] SerializeToBytes(AuthorStats instance)
			{
				using(var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			/// <summary>
			/// Buffers the whole message first because the varint length prefix must come before
			/// the body; DeserializeLengthDelimited reads this layout back.
			/// </summary>
			public static void SerializeLengthDelimited(Stream stream, AuthorStats instance)
			{
				byte[] buffer = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}
		}
		/// <summary>
		/// Serialize needs Icon to be set, but the readers accept input without it and leave Icon
		/// null.
		/// </summary>
		public class Border
		{
			/// <summary>
			/// Field is required.
			/// </summary>
			public Image Icon { get; set; }
			
			/// <summary>
			/// Default value is (long)0
			/// </summary>
			public long Level { get; set; }
			
			/// <summary>
			/// Creates an empty Border and hands it to the matching reader; the byte-array forms
			/// below wrap the buffer in a MemoryStream that is disposed once reading finishes.
			/// </summary>
			public static Border Deserialize(Stream stream)
			{
				var instance = new Border();
				Deserialize(stream, instance);
				return instance;
			}
			
			public static Border DeserializeLengthDelimited(Stream stream)
			{
				var instance = new Border();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}
			
			public static Border DeserializeLength(Stream stream, int length)
			{
				var instance = new Border();
				DeserializeLength(stream, length, instance);
				return instance;
			}
			
			public static Border Deserialize(byte[] buffer)
			{
				var instance = new Border();
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			/// <summary>
			/// Fills an existing Border, so values already set are kept unless the buffer contains
			/// that field.
			/// </summary>
			public static Border Deserialize(byte[] buffer, Border instance)
			{
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			public static Border Deserialize(Stream stream, Border instance)
			{
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
					{
						break;
					}
					switch (keyByte)
					{
						// Key 10 is field 1 with wire type 2 (length-delimited), which holds the
						// nested Icon message.
						case 10:
							// A second Icon record is merged into the Image already present rather
							// than replacing it, which is the protobuf rule for repeated
							// occurrences of an embedded message; Image's length-delimited reader
							// consumes the prefix.
							if(instance.Icon == null)
								instance.Icon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.Icon);
							continue;
						case 16:
							// Key 16 is field 2 as a varint.
							instance.Level = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				return instance;
			}
			
			public static Border DeserializeLengthDelimited(Stream stream, Border instance)
			{
				// The prefix is read as a varint and widened to long before Position is added, so
				// the end offset is computed in 64 bits.
				long length = ProtocolParser.ReadUInt32(stream);
				length += stream.Position;
				while (stream.Position < length)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 10:
							if(instance.Icon == null)
								instance.Icon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.Icon);
							continue;
						case 16:
							instance.Level = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				// Rejects a nested Icon or skipped field that ran past the prefixed boundary.
				if(stream.Position != length)
					throw new ProtocolBufferException("Read past max limit");
				return instance;
			}
			
			public static Border DeserializeLength(Stream stream, int length, Border instance)
			{
				// The sum is computed as long, so a large Position plus length does not wrap.
				long endPosition = stream.Position + length;
				while (stream.Position < endPosition)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 10:
							if(instance.Icon == null)
								instance.Icon = Image.DeserializeLengthDelimited(stream);
							else
								Image.DeserializeLengthDelimited(stream, instance.Icon);
							continue;
						case 16:
							instance.Level = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				if(stream.Position != endPosition)
					throw new ProtocolBufferException("Read past max limit");
				return instance;
			}
			
			
			/// <summary>
			/// Throws before writing any byte to the output when Icon is null, so the output stream
			/// gets no partial message.
			/// </summary>
			public static void Serialize(Stream stream, Border instance)
			{
				var msfield_stream = ProtocolParser.Stack.Pop();
				if(instance.Icon == null)
					throw new ProtocolBufferException("Icon is required by the proto specification.");
				stream.WriteByte(10);
				// The scratch stream is reused, so it is cleared before each nested write to drop
				// bytes from an earlier use.
				msfield_stream.SetLength(0);
				Image.Serialize(msfield_stream, instance.Icon);
				// The nested Icon is encoded first so its byte count is known; that count goes out
				// as a varint, and WriteTo then copies the scratch bytes after it.
				uint msfield_stream_Length = (uint)msfield_stream.Length;
				ProtocolParser.WriteUInt32(stream, msfield_stream_Length);
				msfield_stream.WriteTo(stream);
				stream.WriteByte(16);
				// Level is always written, even when it is 0.
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
				// Returns the scratch stream to ProtocolParser.Stack for the next serializer,
				// which keeps the Pop at the top and this Push paired.
				ProtocolParser.Stack.Push(msfield_stream);
			}
			public static byte[] SerializeToBytes(Border instance)
			{
				using(var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			public static void SerializeLengthDelimited(Stream stream, Border instance)
			{
				byte[] buffer = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}
		}
		public partial class FansClub
		{
			/// <summary>
			/// Field is required.
			/// </summary>
			public FansClubData Data { get; set; }
			
			/// <summary>
			/// Repeated field 2: each element is its own length-delimited record on the wire, and
			/// the readers append to this list.
			/// </summary>
			public List<MapFansClubData> PreferData { get; set; }
			
			/// <summary>
			/// Creates an empty FansClub and fills it from the matching reader; the byte-array
			/// forms wrap the buffer in a MemoryStream.
			/// </summary>
			public static FansClub Deserialize(Stream stream)
			{
				var instance = new FansClub();
				Deserialize(stream, instance);
				return instance;
			}
			
			public static FansClub DeserializeLengthDelimited(Stream stream)
			{
				var instance = new FansClub();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}
			
			public static FansClub DeserializeLength(Stream stream, int length)
			{
				var instance = new FansClub();
				DeserializeLength(stream, length, instance);
				return instance;
			}
			
			public static FansClub Deserialize(byte[] buffer)
			{
				var instance = new FansClub();
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			public static FansClub Deserialize(byte[] buffer, FansClub instance)
			{
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			public static FansClub Deserialize(Stream stream, FansClub instance)
			{
				// The list is created only when it is null, so reading into an instance that
				// already has entries appends to them rather than replacing them.
				if(instance.PreferData == null)
					instance.PreferData = new List<MapFansClubData>();
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
					{
						break;
					}
					switch (keyByte)
					{
						case 10:
							// Field 1 (key 10) is required by Serialize but optional here; a
							// repeated record merges into the FansClubData already present.
							if(instance.Data == null)
								instance.Data = FansClubData.DeserializeLengthDelimited(stream);
							else
								FansClubData.DeserializeLengthDelimited(stream, instance.Data);
							continue;
						case 18:
							// Key 18 is field 2, length-delimited; each occurrence adds one new
							// entry, so the list keeps the order of the stream.
							instance.PreferData.Add(MapFansClubData.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				return instance;
			}
			
			/// <summary>
			/// Prefixed form of the reader above; a stream that ends before the boundary throws
			/// instead of returning.
			/// </summary>
			public static FansClub DeserializeLengthDelimited(Stream stream, FansClub instance)
			{
				if(instance.PreferData == null)
					instance.PreferData = new List<MapFansClubData>();
				// Varint length prefix, converted to an absolute end offset on the next line.
				long length = ProtocolParser.ReadUInt32(stream);
				length += stream.Position;
				while (stream.Position < length)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 10:
							if(instance.Data == null)
								instance.Data = FansClubData.DeserializeLengthDelimited(stream);
							else
								FansClubData.DeserializeLengthDelimited(stream, instance.Data);
							continue;
						case 18:
							instance.PreferData.Add(MapFansClubData.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				// Rejects a nested record that ends past the prefixed boundary.
				if(stream.Position != length)
					throw new ProtocolBufferException("Read past max limit");
				return instance;
			}
			
			/// <summary>
			/// Reads exactly length bytes with no prefix; PreferData still gets a list even when
			/// length is 0.
			/// </summary>
			public static FansClub DeserializeLength(Stream stream, int length, FansClub instance)
			{
				if(instance.PreferData == null)
					instance.PreferData = new List<MapFansClubData>();
				long endPosition = stream.Position + length;
				while (stream.Position < endPosition)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 10:
							if(instance.Data == null)
								instance.Data = FansClubData.DeserializeLengthDelimited(stream);
							else
								FansClubData.DeserializeLengthDelimited(stream, instance.Data);
							continue;
						case 18:
							instance.PreferData.Add(MapFansClubData.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							if (key.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				// Rejects a field that crosses endPosition.
				if(stream.Position != endPosition)
					throw new ProtocolBufferException("Read past max limit");
				return instance;
			}
			
			
			/// <summary>
			/// Data must be set or nothing is written; when PreferData is null or empty, only the
			/// field 1 record is written.
			/// </summary>
			public static void Serialize(Stream stream, FansClub instance)
			{
				var msfield_stream = ProtocolParser.Stack.Pop();
				if(instance.Data == null)
					throw new ProtocolBufferException("Data is required by the proto specification.");
				stream.WriteByte(10);
				msfield_stream.SetLength(0);
				// FansClubData is encoded into the cleared scratch stream so that its length can
				// be written before its bytes.
				FansClubData.Serialize(msfield_stream, instance.Data);
				uint msfield_stream_Length = (uint)msfield_stream.Length;
				ProtocolParser.WriteUInt32(stream, msfield_stream_Length);
				msfield_stream.WriteTo(stream);
				if(instance.PreferData != null)
				{
					// The same scratch stream serves Data and every element and is cleared before
					// each use; a list of three entries gives one key 10 record followed by three
					// key 18 records.
					foreach (var i in instance.PreferData)
					{
						stream.WriteByte(18);
						msfield_stream.SetLength(0);
						MapFansClubData.Serialize(msfield_stream, i);
						uint preferData_Length = (uint)msfield_stream.Length;
						ProtocolParser.WriteUInt32(stream, preferData_Length);
						msfield_stream.WriteTo(stream);
					}
				}
				ProtocolParser.Stack.Push(msfield_stream);
			}
			public static byte[] SerializeToBytes(FansClub instance)
			{
				using(var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			public static void SerializeLengthDelimited(Stream stream, FansClub instance)
			{
				byte[] buffer = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}
			public partial class FansClubData
			{
				/// <summary>
				/// Repeated varint field 5; the readers append one id for each occurrence.
				/// </summary>
				public List<long> AvailableGiftIds { get; set; }
				
				/// <summary>
				/// Nested message read from field 4; a repeated record merges into this object.
				/// </summary>
				public UserBadge Badge { get; set; }
				
				public string ClubName { get; set; }
				
				/// <summary>
				/// Default value is (int)0
				/// </summary>
				public int Level { get; set; }
				
				/// <summary>
				/// Field 3; the varint is cast straight to the enum, with no check that the number
				/// is a defined member.
				/// </summary>
				public UserFansClubStatus user_fans_club_status { get; set; }
				
				/// <summary>
				/// Creates an empty FansClubData and fills it from the matching reader; the
				/// byte-array forms wrap the buffer in a MemoryStream.
				/// </summary>
				public static FansClubData Deserialize(Stream stream)
				{
					var instance = new FansClubData();
					Deserialize(stream, instance);
					return instance;
				}
				
				public static FansClubData DeserializeLengthDelimited(Stream stream)
				{
					var instance = new FansClubData();
					DeserializeLengthDelimited(stream, instance);
					return instance;
				}
				
				public static FansClubData DeserializeLength(Stream stream, int length)
				{
					var instance = new FansClubData();
					DeserializeLength(stream, length, instance);
					return instance;
				}
				
				public static FansClubData Deserialize(byte[] buffer)
				{
					var instance = new FansClubData();
					using (var ms = new MemoryStream(buffer))
						Deserialize(ms, instance);
					return instance;
				}
				
				public static FansClubData Deserialize(byte[] buffer, FansClubData instance)
				{
					using (var ms = new MemoryStream(buffer))
						Deserialize(ms, instance);
					return instance;
				}
				
				/// <summary>
				/// The cases are not in field-number order; that does not matter, because each key
				/// byte is matched exactly.
				/// </summary>
				public static FansClubData Deserialize(Stream stream, FansClubData instance)
				{
					// Creating the list only when it is null lets repeated reads into the same
					// instance keep collecting ids.
					if(instance.AvailableGiftIds == null)
						instance.AvailableGiftIds = new List<long>();
					while (true)
					{
						int keyByte = stream.ReadByte();
						if (keyByte == -1)
						{
							break;
						}
						switch (keyByte)
						{
							case 40:
								// Key 40 is field 5 as a single varint, one id per key; a packed
								// run of ids under key 42 does not match here, so it goes to the
								// default branch and is skipped.
								instance.AvailableGiftIds.Add((long)ProtocolParser.ReadUInt64(stream));
								continue;
							case 34:
								// Key 34 is field 4, length-delimited; the first record creates
								// the UserBadge and later ones merge into it.
								if(instance.Badge == null)
									instance.Badge = UserBadge.DeserializeLengthDelimited(stream);
								else
									UserBadge.DeserializeLengthDelimited(stream, instance.Badge);
								continue;
							case 10:
								// Key 10 is field 1, a length-prefixed string; a later occurrence
								// replaces an earlier one.
								instance.ClubName = ProtocolParser.ReadString(stream);
								continue;
							case 16:
								// The int cast keeps only the low 32 bits of the varint, so
								// 4294967297 reads as 1.
								instance.Level = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							case 24:
								// Key 24 is field 3 as a varint.
								instance.user_fans_club_status = (UserFansClubStatus)ProtocolParser.ReadUInt64(stream);
								continue;
							default:
								Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
								if (key.Field == 0)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
					}
					return instance;
				}
				
				/// <summary>
				/// Prefixed form of the reader above: the same field cases, bounded by the length
				/// read next.
				/// </summary>
				public static FansClubData DeserializeLengthDelimited(Stream stream, FansClubData instance)
				{
					if(instance.AvailableGiftIds == null)
						instance.AvailableGiftIds = new List<long>();
					// The prefix becomes an absolute end offset once Position is added.
					long length = ProtocolParser.ReadUInt32(stream);
					length += stream.Position;
					while (stream.Position < length)
					{
						int keyByte = stream.ReadByte();
						if (keyByte == -1)
							throw new System.IO.EndOfStreamException();
						switch (keyByte)
						{
							case 40:
								instance.AvailableGiftIds.Add((long)ProtocolParser.ReadUInt64(stream));
								continue;
							case 34:
								if(instance.Badge == null)
									instance.Badge = UserBadge.DeserializeLengthDelimited(stream);
								else
									UserBadge.DeserializeLengthDelimited(stream, instance.Badge);
								continue;
							case 10:
								instance.ClubName = ProtocolParser.ReadString(stream);
								continue;
							case 16:
								instance.Level = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							case 24:
								instance.user_fans_club_status = (UserFansClubStatus)ProtocolParser.ReadUInt64(stream);
								continue;
							default:
								Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
								if (key.Field == 0)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
					}
					// Rejects a last field, such as a long ClubName, whose bytes run past the
					// prefixed boundary.
					if(stream.Position != length)
						throw new ProtocolBufferException("Read past max limit");
					return instance;
				}
				
				/// <summary>
				/// Caller-sized form: no prefix is read, and a length of 0 only makes sure
				/// AvailableGiftIds exists.
				/// </summary>
				public static FansClubData DeserializeLength(Stream stream, int length, FansClubData instance)
				{
					if(instance.AvailableGiftIds == null)
						instance.AvailableGiftIds = new List<long>();
					// The end is fixed before any field is read, so nested readers that move
					// Position cannot shift it.
					long endPosition = stream.Position + length;
					while (stream.Position < endPosition)
					{
						int keyByte = stream.ReadByte();
						if (keyByte == -1)
							throw new System.IO.EndOfStreamException();
						switch (keyByte)
						{
							case 40:
								instance.AvailableGiftIds.Add((long)ProtocolParser.ReadUInt64(stream));
								continue;
							case 34:
								if(instance.Badge == null)
									instance.Badge = UserBadge.DeserializeLengthDelimited(stream);
								else
									UserBadge.DeserializeLengthDelimited(stream, instance.Badge);
								continue;
							case 10:
								instance.ClubName = ProtocolParser.ReadString(stream);
								continue;
							case 16:
								instance.Level = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							case 24:
								instance.user_fans_club_status = (UserFansClubStatus)ProtocolParser.ReadUInt64(stream);
								continue;
							default:
								Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
								if (key.Field == 0)
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
					}
					// Rejects a field that crosses endPosition, as the other bounded readers do.
					if(stream.Position != endPosition)
						throw new ProtocolBufferException("Read past max limit");
					return instance;
				}
			}
		}
	}
}
