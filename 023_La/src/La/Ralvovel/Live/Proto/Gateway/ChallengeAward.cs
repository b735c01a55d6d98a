/*
 * Converts ChallengeAward messages to and from the protobuf wire format using the SilentOrbit
 * ProtocolBuffers parser. There are three read paths, and they share one field switch. One reads
 * until the stream ends. One is bounded by a varint length prefix that it reads first. One is
 * bounded by a length the caller passes in. The byte-array overloads wrap the buffer in a
 * MemoryStream, and the overloads that take an instance merge into it. Writing emits the fields in
 * number order. The nested RoomAttr and User are first buffered in a scratch stream borrowed from
 * ProtocolParser.Stack, so that their byte lengths can be written before them.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;
using System.Text;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class ChallengeAward
	{
		/// <summary>
		/// Owid, ReplayId, Diamond and Seed are varint fields 1, 2, 7 and 8. A negative value is
		/// widened to a 64-bit ulong on write and truncated back to int on read, so -1 goes out as
		/// 0xFFFFFFFFFFFFFFFF in ten bytes and comes back as -1.
		/// </summary>
		public int Owid { get; set; }
		public int ReplayId { get; set; }
		/// <summary>
		/// RoomAttr and User are the only members Serialize refuses to write when null. The readers
		/// create them the first time they appear and merge any later copy into the existing
		/// object.
		/// </summary>
		public RoomAttr RoomAttr { get; set; }
		public User User { get; set; }
		public string Source { get; set; }
		public string Tips { get; set; }
		public int Diamond { get; set; }
		public int Seed { get; set; }

		public ChallengeAward()
		{
		}
		/// <summary>
		/// Has no length bound and stops only when ReadByte reports end of stream, so the stream
		/// must hold this one message and nothing after it.
		/// </summary>
		public static ChallengeAward Deserialize(Stream stream)
		{
			ChallengeAward instance = new ChallengeAward();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Reads one message preceded by its varint byte length and leaves the stream just past it,
		/// so several messages can be read from one stream in turn.
		/// </summary>
		public static ChallengeAward DeserializeLengthDelimited(Stream stream)
		{
			ChallengeAward instance = new ChallengeAward();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ChallengeAward DeserializeLength(Stream stream, int length)
		{
			ChallengeAward instance = new ChallengeAward();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ChallengeAward Deserialize(byte[] buffer)
		{
			ChallengeAward instance = new ChallengeAward();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges into an existing instance. Fields present in the buffer overwrite scalars and
		/// merge nested messages, and fields absent from it keep their current values.
		/// </summary>
		public static ChallengeAward Deserialize(byte[] buffer, ChallengeAward instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChallengeAward Deserialize(Stream stream, ChallengeAward instance)
		{
			while (true)
			{
				// Each key byte is (field number << 3) | wire type, so 8 is field 1 as a varint,
				// 26 is field 3 length-delimited and 64 is field 8 as a varint. A single byte can
				// only hold field numbers up to 15.
				int key = stream.ReadByte();
				if (key == -1)
				{
					break;
				}

				switch (key)
				{
					// Any other key, including a multi-byte key for a higher field number, is
					// decoded in full from its first byte and its value is skipped. Field number 0
					// is never valid, so it means the stream is corrupt.
					default:
					{
						SilentOrbit.ProtocolBuffers.Key k = ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, k);
						break;
					}
					case 8:
					{
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 16:
					{
						instance.ReplayId = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 26:
					{
						if (instance.RoomAttr == null)
							instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
						else
							RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
						break;
					}
					case 34:
					{
						if (instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
						break;
					}
					case 42:
					{
						// Length-prefixed string; if the field appears again, the later value
						// replaces the earlier one.
						instance.Source = ProtocolParser.ReadString(stream);
						break;
					}
					case 50:
					{
						instance.Tips = ProtocolParser.ReadString(stream);
						break;
					}
					case 56:
					{
						instance.Diamond = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 64:
					{
						instance.Seed = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			}
			
			return instance;
		}

		public static ChallengeAward DeserializeLengthDelimited(Stream stream, ChallengeAward instance)
		{
			long length = ProtocolParser.ReadUInt32(stream);
			// limit is the absolute position where this message ends, so the stream must support
			// Position.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					// Running out of bytes before the limit means the prefix promised more than
					// the stream holds. Here that is an error, unlike in the unbounded
					// Deserialize.
					throw new EndOfStreamException();
				}

				switch (key)
				{
					default:
					{
						SilentOrbit.ProtocolBuffers.Key k = ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, k);
						break;
					}
					case 8:
					{
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 16:
					{
						instance.ReplayId = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 26:
					{
						if (instance.RoomAttr == null)
							instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
						else
							RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
						break;
					}
					case 34:
					{
						if (instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
						break;
					}
					case 42:
					{
						instance.Source = ProtocolParser.ReadString(stream);
						break;
					}
					case 50:
					{
						instance.Tips = ProtocolParser.ReadString(stream);
						break;
					}
					case 56:
					{
						instance.Diamond = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 64:
					{
						instance.Seed = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			}
			
			// A field whose value crosses the limit leaves Position beyond it. For example, with
			// limit 20 and a last field ending at 23, Position is 23 and this throws.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static ChallengeAward DeserializeLength(Stream stream, int length, ChallengeAward instance)
		{
			// The byte count comes from the caller; the rest works as in
			// DeserializeLengthDelimited.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					throw new EndOfStreamException();
				}

				switch (key)
				{
					default:
					{
						SilentOrbit.ProtocolBuffers.Key k = ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, k);
						break;
					}
					case 8:
					{
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 16:
					{
						instance.ReplayId = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 26:
					{
						if (instance.RoomAttr == null)
							instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
						else
							RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
						break;
					}
					case 34:
					{
						if (instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
						break;
					}
					case 42:
					{
						instance.Source = ProtocolParser.ReadString(stream);
						break;
					}
					case 50:
					{
						instance.Tips = ProtocolParser.ReadString(stream);
						break;
					}
					case 56:
					{
						instance.Diamond = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 64:
					{
						instance.Seed = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			}
			
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		/// <summary>
		/// Scalars are always written, even when zero, while Source and Tips are left out when
		/// null.
		/// </summary>
		public static void Serialize(Stream stream, ChallengeAward instance)
		{
			// Each nested message is first written into this pooled scratch stream, so its length
			// is known before the length prefix, which must precede the body, goes to the output.
			var msField = ProtocolParser.Stack.Pop();
			
			//Owid
			stream.WriteByte((1 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			
			//ReplayId
			stream.WriteByte((2 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ReplayId);
			
			//RoomAttr
			if(instance.RoomAttr == null)
				throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
			// (3 << 3) | 2 = 26, the key the readers match for RoomAttr.
			stream.WriteByte((3 << 3) | 2);
			// Truncating clears whatever an earlier field left in the scratch stream.
			msField.SetLength(0);
			RoomAttr.Serialize(msField, instance.RoomAttr);
			uint RoomAttrLength = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, RoomAttrLength);
			msField.WriteTo(stream);
			
			//User
			if(instance.User == null)
				throw new ProtocolBufferException("User is required by the proto specification.");
			stream.WriteByte((4 << 3) | 2);
			msField.SetLength(0);
			User.Serialize(msField, instance.User);
			uint UserLength = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, UserLength);
			msField.WriteTo(stream);
			if(instance.Source != null)
			{
				stream.WriteByte((5 << 3) | 2);
				// Encoded as UTF-8; ReadString decodes it on the reading side.
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Source));
			}
			if(instance.Tips != null)
			{
				stream.WriteByte((6 << 3) | 2);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Tips));
			}
			
			//Diamond
			stream.WriteByte((7 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Diamond);
			
			//Seed
			stream.WriteByte((8 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Seed);

			// Gives the scratch stream back to the pool for the next Serialize call.
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ChallengeAward instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes to a byte array first, because the varint length prefix must be known before
		/// the body is written. This is the counterpart of DeserializeLengthDelimited.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ChallengeAward instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
