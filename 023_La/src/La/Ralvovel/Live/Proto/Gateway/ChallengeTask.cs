/*
 * Reads and writes a three-integer protocol buffer message to and from streams and byte arrays;
 * fields 1 to 3 are all varints. The static Deserialize variants differ only in where reading
 * stops: at end of stream, after a varint length prefix, or after a length the caller passes. The
 * overloads that take an instance fill that object and overwrite only the fields that appear.
 * Serialize writes all three fields every time, and SerializeLengthDelimited builds that output
 * through SerializeToBytes so it can write the byte count first.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class ChallengeTask
	{

		public int TaskId {
			get ;
			set ;
		}

		public int Amount {
			get ;
			set ;
		}

		public int Val {
			get ;
			set ;
		}

		public static ChallengeTask Deserialize(Stream stream)
		{
			ChallengeTask instance = new ChallengeTask();
			Deserialize(stream, instance);
			return instance;
		}

		public static ChallengeTask DeserializeLengthDelimited(Stream stream)
		{
			ChallengeTask instance = new ChallengeTask();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ChallengeTask DeserializeLength(Stream stream, int length)
		{
			ChallengeTask instance = new ChallengeTask();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		/// <summary>
		/// The array must hold exactly one message with no length prefix, because the stream reader
		/// runs until the array ends.
		/// </summary>
		public static ChallengeTask Deserialize(byte[] buffer)
		{
			ChallengeTask instance = new ChallengeTask();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChallengeTask Deserialize(byte[] buffer, ChallengeTask instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads every remaining byte of the stream, so the message must be the last thing in it.
		/// Fields absent from the input keep their prior values in instance.
		/// </summary>
		public static ChallengeTask Deserialize(Stream stream, ChallengeTask instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				// Each key byte is (field number << 3) | wire type, so 8, 16 and 24 are fields 1,
				// 2 and 3 as varints. Only single-byte keys are matched here.
				switch (keyByte)
				{
					case 8:
						// The varint is read as 64 bits and cast down. A negative int is written
						// as a ten-byte sign-extended varint, and the unchecked cast recovers it,
						// so -1 round-trips.
						instance.TaskId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.Val = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// A known field number with another wire type also lands here and is
						// skipped instead of set; key 9, field 1 as fixed64, is one example.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}
		
		public static ChallengeTask DeserializeLengthDelimited(Stream stream, ChallengeTask instance)
		{
			// The varint prefix is the body length, turned into an absolute end position, so the
			// stream must support Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.TaskId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.Val = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			// A field whose value runs past the prefixed length leaves Position beyond limit, and
			// that is reported here instead of reading on into the next message.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static ChallengeTask DeserializeLength(Stream stream, int length, ChallengeTask instance)
		{
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.TaskId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Amount = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.Val = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		/// <summary>
		/// Writes each field even when zero, so TaskId=1, Amount=2, Val=3 gives the six bytes 08 01
		/// 10 02 18 03.
		/// </summary>
		public static void Serialize(Stream stream, ChallengeTask instance)
		{
			var msField = ProtocolParser.Stack.Pop();

			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskId);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Amount);
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Val);

			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ChallengeTask instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// The body is built first so its length is known, and the example above goes out as 06
		/// followed by those six bytes.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ChallengeTask instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
