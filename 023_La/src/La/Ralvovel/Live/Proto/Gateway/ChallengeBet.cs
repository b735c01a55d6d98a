/*
 * Converts ChallengeBet messages to and from the protobuf wire format using the SilentOrbit
 * ProtocolBuffers parser. There are three read paths, and they share one field switch. One reads
 * to the end of the stream, one reads a varint length prefix first, and one takes a length from
 * the caller. Each read path first makes sure ChallengeTaskList exists, so that every field-6
 * entry can be appended. Serialize writes fields 1 to 7 in order. The required User and each list
 * element go through a scratch stream taken from ProtocolParser.Stack, which gives their lengths,
 * and the stream is pushed back at the end.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class ChallengeBet
	{
		/// <summary>
		/// Owid, ReplayId, Amount, TaskId and Combo are varint fields 1, 2, 4, 5 and 7. Their int
		/// values round-trip through a ulong, so negatives survive.
		/// </summary>
		public int Owid { get; set; }
		public int ReplayId { get; set; }
		public User User { get; set; }
		public int Amount { get; set; }
		public int TaskId { get; set; }
		/// <summary>
		/// Repeated field 6: each occurrence in the input adds one element, and Serialize writes
		/// one entry per element.
		/// </summary>
		public List<ChallengeTask> ChallengeTaskList { get; set; }
		public int Combo { get; set; }

		public ChallengeBet()
		{
		}
		public static ChallengeBet Deserialize(Stream stream)
		{
			ChallengeBet instance = new ChallengeBet();
			Deserialize(stream, instance);
			return instance;
		}

		public static ChallengeBet DeserializeLengthDelimited(Stream stream)
		{
			ChallengeBet instance = new ChallengeBet();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ChallengeBet DeserializeLength(Stream stream, int length)
		{
			ChallengeBet instance = new ChallengeBet();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ChallengeBet Deserialize(byte[] buffer)
		{
			ChallengeBet instance = new ChallengeBet();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChallengeBet Deserialize(byte[] buffer, ChallengeBet instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChallengeBet Deserialize(Stream stream, ChallengeBet instance)
		{
			// On a reused instance the existing list is kept, so tasks read now are appended after
			// the old ones instead of replacing them.
			if(instance.ChallengeTaskList == null)
				instance.ChallengeTaskList = new List<ChallengeTask>();
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					break;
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
						if (instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
						break;
					}
					// 32 is (4 << 3) | 0, which is Amount as a varint; 40 is field 5, TaskId.
					case 32:
					{
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 40:
					{
						instance.TaskId = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 50:
					{
						// Each field-6 entry is its own length-prefixed ChallengeTask, so two
						// entries in the input give two list items in input order.
						instance.ChallengeTaskList.Add(ChallengeTask.DeserializeLengthDelimited(stream));
						break;
					}
					case 56:
					{
						instance.Combo = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			}
			
			return instance;
		}

		public static ChallengeBet DeserializeLengthDelimited(Stream stream, ChallengeBet instance)
		{
			if(instance.ChallengeTaskList == null)
				instance.ChallengeTaskList = new List<ChallengeTask>();
			long length = ProtocolParser.ReadUInt32(stream);
			// limit marks the absolute end of this message; the loop below must stop exactly
			// there.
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
						if (instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
						break;
					}
					case 32:
					{
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 40:
					{
						instance.TaskId = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 50:
					{
						instance.ChallengeTaskList.Add(ChallengeTask.DeserializeLengthDelimited(stream));
						break;
					}
					case 56:
					{
						instance.Combo = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			}
			
			// Checks that no field ran past the end given by the length prefix.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static ChallengeBet DeserializeLength(Stream stream, int length, ChallengeBet instance)
		{
			if(instance.ChallengeTaskList == null)
				instance.ChallengeTaskList = new List<ChallengeTask>();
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
						if (instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
						break;
					}
					case 32:
					{
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 40:
					{
						instance.TaskId = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 50:
					{
						instance.ChallengeTaskList.Add(ChallengeTask.DeserializeLengthDelimited(stream));
						break;
					}
					case 56:
					{
						instance.Combo = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			}
			
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		/// <summary>
		/// User is required and throws when null. Every scalar is written even when zero, and a
		/// null or empty list writes nothing for field 6.
		/// </summary>
		public static void Serialize(Stream stream, ChallengeBet instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			
			//Owid
			stream.WriteByte((1 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			
			//ReplayId
			stream.WriteByte((2 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ReplayId);
			
			//User
			if(instance.User == null)
				throw new ProtocolBufferException("User is required by the proto specification.");
			stream.WriteByte((3 << 3) | 2);
			// The same scratch stream is reused for User and for every list element, so it is
			// truncated before each one.
			msField.SetLength(0);
			User.Serialize(msField, instance.User);
			uint UserLength = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, UserLength);
			msField.WriteTo(stream);
			
			//Amount
			stream.WriteByte((4 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Amount);
			
			//TaskId
			stream.WriteByte((5 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskId);
			if(instance.ChallengeTaskList != null)
			{
				foreach(var elem in instance.ChallengeTaskList)
				{
					// Each element gets its own key byte 50 and length prefix rather than one
					// packed block; three tasks produce three key, length and body groups.
					stream.WriteByte((6 << 3) | 2);
					msField.SetLength(0);
					ChallengeTask.Serialize(msField, elem);
					uint ChallengeTaskListLength = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, ChallengeTaskListLength);
					msField.WriteTo(stream);
				}
			}
			
			//Combo
			stream.WriteByte((7 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Combo);


			// The scratch stream goes back to ProtocolParser.Stack.
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ChallengeBet instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Prefixes the whole message with its byte length so DeserializeLengthDelimited can find
		/// where it ends.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ChallengeBet instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
