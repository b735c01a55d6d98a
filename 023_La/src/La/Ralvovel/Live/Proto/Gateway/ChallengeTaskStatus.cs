/*
 * Reads and writes a protocol buffer message with three parts: five varint integers (fields 1 to
 * 5), a repeated nested ChallengeTask list (field 6) and an optional nested User (field 7).
 * Deserialization has the same three stopping rules as ChallengeTask. Each nested message goes to
 * that type's own length-delimited reader, which reads the nested prefix itself. Serialization
 * writes the five integers every time, then borrows a MemoryStream from ProtocolParser.Stack as a
 * scratch buffer. It uses the buffer to measure each nested message before writing its length and
 * bytes, and puts it back on the stack at the end.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class ChallengeTaskStatus
	{

		public int Owid {
			get ;
			set ;
		}

		public int ReplayId {
			get ;
			set ;
		}

		public int StartTime {
			get ;
			set ;
		}

		public int Times {
			get ;
			set ;
		}

		public int Status {
			get ;
			set ;
		}

		/// <summary>
		/// Null until a Deserialize overload runs and creates it. Serialize treats null and empty
		/// alike and writes no field 6 for either.
		/// </summary>
		public List<ChallengeTask> ChallengeTaskList {
			get ;
			set ;
		}

		public User User {
			get ;
			set ;
		}

		public static ChallengeTaskStatus Deserialize(Stream stream)
		{
			ChallengeTaskStatus instance = new ChallengeTaskStatus();
			Deserialize(stream, instance);
			return instance;
		}

		public static ChallengeTaskStatus DeserializeLengthDelimited(Stream stream)
		{
			ChallengeTaskStatus instance = new ChallengeTaskStatus();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ChallengeTaskStatus DeserializeLength(Stream stream, int length)
		{
			ChallengeTaskStatus instance = new ChallengeTaskStatus();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ChallengeTaskStatus Deserialize(byte[] buffer)
		{
			ChallengeTaskStatus instance = new ChallengeTaskStatus();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static ChallengeTaskStatus Deserialize(byte[] buffer, ChallengeTaskStatus instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Missing scalars keep their previous values. Passing an instance that already holds tasks
		/// appends to its list rather than replacing it.
		/// </summary>
		public static ChallengeTaskStatus Deserialize(Stream stream, ChallengeTaskStatus instance)
		{
			// Created before the loop so the field 6 case can Add without a null check.
			if (instance.ChallengeTaskList == null)
				instance.ChallengeTaskList = new List<ChallengeTask>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 8:
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ReplayId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.StartTime = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.Times = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.Status = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						// Each occurrence of field 6 adds one element, so three field 6 entries in
						// the input give a list of three, in input order.
						instance.ChallengeTaskList.Add(ChallengeTask.DeserializeLengthDelimited(stream));
						continue;
					case 58:
						// A second field 7 in the same message, or a User already set on the
						// instance, goes to the overload that fills the existing object instead of
						// replacing it.
						if(instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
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
			return instance;
		}
		
		public static ChallengeTaskStatus DeserializeLengthDelimited(Stream stream, ChallengeTaskStatus instance)
		{
			if (instance.ChallengeTaskList == null)
				instance.ChallengeTaskList = new List<ChallengeTask>();
			// The outer prefix fixes limit. Nested reads of fields 6 and 7 advance Position inside
			// this range and are expected to end at or before it.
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
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ReplayId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.StartTime = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.Times = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.Status = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.ChallengeTaskList.Add(ChallengeTask.DeserializeLengthDelimited(stream));
						continue;
					case 58:
						if(instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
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
			// If a nested message's own length runs past the outer limit, Position ends beyond it
			// and this throws.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static ChallengeTaskStatus DeserializeLength(Stream stream, int length, ChallengeTaskStatus instance)
		{
			if (instance.ChallengeTaskList == null)
				instance.ChallengeTaskList = new List<ChallengeTask>();
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ReplayId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.StartTime = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.Times = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.Status = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.ChallengeTaskList.Add(ChallengeTask.DeserializeLengthDelimited(stream));
						continue;
					case 58:
						if(instance.User == null)
							instance.User = User.DeserializeLengthDelimited(stream);
						else
							User.DeserializeLengthDelimited(stream, instance.User);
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

		public static void Serialize(Stream stream, ChallengeTaskStatus instance)
		{
			// ChallengeTask.Serialize, called below while this buffer is held, pops its own buffer
			// from the same stack and pushes it back before returning.
			var msField = ProtocolParser.Stack.Pop();

			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ReplayId);
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.StartTime);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Times);
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
			if (instance.ChallengeTaskList != null)
			{
				foreach (var v in instance.ChallengeTaskList)
				{
					stream.WriteByte(50);
					// Cleared for every element, since the buffer still holds the previous
					// element's bytes. Without this, each length prefix would count the earlier
					// elements too.
					msField.SetLength(0);
					ChallengeTask.Serialize(msField, v);
					// The length is taken after serializing, so the prefix is exact. A task with
					// values 1, 2, 3 fills six bytes, giving hex 32 06 followed by those bytes.
					uint SizeField = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, SizeField);
					msField.WriteTo(stream);
				}
			}
			// A null User writes no field 7, so a reader of this output leaves its own User as it
			// was.
			if(instance.User != null)
			{
				stream.WriteByte(58);
				msField.SetLength(0);
				User.Serialize(msField, instance.User);
				uint SizeField = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, SizeField);
				msField.WriteTo(stream);
			}

			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(ChallengeTaskStatus instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// The whole body is serialized to an array first, so its varint length can be written
		/// ahead of it.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ChallengeTaskStatus instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
