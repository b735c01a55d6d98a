/*
 * Reads and writes a protobuf user-statistics record made of twelve integer counters plus one
 * string id. Deserialize(Stream, UserStats) reads until the stream ends, while DeserializeLength
 * stops at a byte limit computed from the stream position. DeserializeLengthDelimited first reads
 * that limit as a varint prefix. Serialize writes every field on each call, so output carries all
 * fields even when they are zero. SerializeToBytes and SerializeLengthDelimited buffer that output
 * so its length can be written first.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto 
{
	public partial class User
	{
		public partial class UserStats
		{
			#region Standard static Serializer methods
			
			/// <summary>
			/// The cases are listed out of field order, which is harmless because protobuf fields
			/// may arrive in any order and each key byte selects one property. A repeated key
			/// overwrites the earlier value.
			/// </summary>
			public static UserStats Deserialize(Stream stream, UserStats instance)
			{				
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						break;
					

					switch (keyByte)
					{
						case 56:
							instance.DailyFanTicketCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 64:
							instance.DailyIncome = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 96:
							instance.DiamondConsumedCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 88:
							instance.DiamondCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 80:
							instance.FavoriteItemCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.FollowerCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.FollowingCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 8:
							instance.Id = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							instance.IdStr = ProtocolParser.ReadString(stream);
							continue;
						case 72:
							instance.ItemCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 40:
							instance.RecordCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 48:
							instance.TotalDuration = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 104:
							instance.TuwenItemCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;


						default:
							// No field numbers above 13 are known here, so multi-byte keys and any
							// one-byte key not matched above are checked for field 0 and otherwise
							// skipped.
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
			
			public static UserStats DeserializeLengthDelimited(Stream stream, UserStats instance)
			{
				// The length prefix is a varint; for example, a 40-byte body is prefixed by the
				// single byte 40.
				long length = ProtocolParser.ReadUInt32(stream);
				return DeserializeLength(stream, (int)length, instance);
			}

			public static UserStats DeserializeLength(Stream stream, int length, UserStats instance)
			{
				// The stream must support Position. Example: at position 10 with length 5 the
				// limit is 15, and the loop stops once reading has reached 15.
				long limit = stream.Position + length;
				while (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					// Running out of bytes before the limit means the prefix promised more than
					// was sent, so this is an error here, unlike in Deserialize(Stream,
					// UserStats).
					if (keyByte == -1)
						throw new EndOfStreamException();

					switch (keyByte)
					{
						case 56:
							instance.DailyFanTicketCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 64:
							instance.DailyIncome = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 96:
							instance.DiamondConsumedCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 88:
							instance.DiamondCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 80:
							instance.FavoriteItemCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.FollowerCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.FollowingCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 8:
							instance.Id = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							instance.IdStr = ProtocolParser.ReadString(stream);
							continue;
						case 72:
							instance.ItemCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 40:
							instance.RecordCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 48:
							instance.TotalDuration = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 104:
							instance.TuwenItemCount = (long)ProtocolParser.ReadUInt64(stream);
							continue;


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
				
				// A field whose value crosses the limit leaves Position past it, for example at 17
				// with a limit of 15, and is rejected here.
				if (stream.Position != limit)
					throw new ProtocolBufferException("Read past max limit");

				return instance;	
			}
			
			public static void Serialize(Stream stream, UserStats instance)
			{
				var memStream = ProtocolParser.Stack.Pop();
				// Fields are written in the same order as the reader's cases, not by field number;
				// readers accept any order.
				stream.WriteByte(56);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.DailyFanTicketCount);

				stream.WriteByte(64);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.DailyIncome);

				stream.WriteByte(96);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.DiamondConsumedCount);

				stream.WriteByte(88);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.DiamondCount);

				stream.WriteByte(80);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.FavoriteItemCount);

				stream.WriteByte(32);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.FollowerCount);

				stream.WriteByte(24);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.FollowingCount);

				stream.WriteByte(8);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
			// IdStr is the only field checked for null, and the bytes for the fields before it are
			// already in stream when this throws.
			if(instance.IdStr == null)
				throw new ProtocolBufferException("IdStr is required by the proto specification.");
				stream.WriteByte(18);
				// The string is UTF-8 encoded and written as a length-delimited value with a
				// varint byte count in front.
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.IdStr));

				stream.WriteByte(72);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.ItemCount);

				stream.WriteByte(40);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.RecordCount);

				stream.WriteByte(48);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.TotalDuration);

				stream.WriteByte(104);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.TuwenItemCount);
				ProtocolParser.Stack.Push(memStream);
			}
			
			/// <summary>
			/// Serializes into a fresh MemoryStream and copies its contents out, so the returned
			/// array does not depend on the stream, which is disposed on return.
			/// </summary>
			public static byte[] SerializeToBytes(UserStats instance)
			{
				using (var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			
			public static void SerializeLengthDelimited(Stream stream, UserStats instance)
			{
				// The body is serialized first so its byte count is known before the prefix is
				// written; DeserializeLengthDelimited reads the pair back.
				byte[] buffer = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}
			#endregion
			
		}
			
	}
	
}
