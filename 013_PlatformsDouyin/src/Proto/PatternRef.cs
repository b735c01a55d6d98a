/*
 * Reads and writes a two-string protocol buffer message, with Key as field 1 and DefaultPattern as
 * field 2, both length-delimited. The convenience overloads create or wrap the input and pass it
 * to one of three stream readers. The readers differ only in where they stop: at the end of the
 * stream, at a varint length prefix read from the stream, or at a length the caller gives.
 * Serialize writes both fields in order and needs both of them set. SerializeToBytes and
 * SerializeLengthDelimited are built on Serialize.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
	public class PatternRef 
	{
		public string Key { get; set; }
		public string DefaultPattern { get; set; }

		/// <summary>
		/// Parses until the stream ends, so the stream must hold this one message and nothing after
		/// it.
		/// </summary>
		public static PatternRef Deserialize(Stream stream)
		{
			var instance = new PatternRef();
			Deserialize(stream, instance);
			return instance;
		}

		public static PatternRef DeserializeLengthDelimited(Stream stream)
		{
			var instance = new PatternRef();
			PatternRef.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static PatternRef DeserializeLength(Stream stream, int length)
		{
			var instance = new PatternRef();
			PatternRef.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static PatternRef Deserialize(byte[] buffer)
		{
			var instance = new PatternRef();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills the caller's instance instead of a new one, so fields missing from the buffer keep
		/// their current values.
		/// </summary>
		public static PatternRef Deserialize(byte[] buffer, PatternRef instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static PatternRef Deserialize(Stream stream, PatternRef instance)
		{
			while (true)
			{
				// A key below 128 fits in one byte, so the tags for low field numbers are matched
				// directly. 10 is (1 << 3) | 2, which is field 1 with wire type 2
				// (length-delimited). 18 is (2 << 3) | 2, which is field 2.
				int keyByte = stream.ReadByte();
				// ReadByte returns -1 when the stream ends cleanly between fields, and that is how
				// this overload finishes.
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					case 10:
						instance.Key = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.DefaultPattern = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Any other tag is decoded in full, including multi-byte keys that start
						// with this byte. Field 0 never appears in valid data, so it throws. Other
						// unknown fields are skipped rather than rejected.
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

		public static PatternRef DeserializeLengthDelimited(Stream stream, PatternRef instance)
		{
			// The prefix counts only the body, so it is added to the position after the prefix.
			// For example, a prefix of 5 read from position 0 leaves Position at 1 and limit at 6.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;

			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) throw new EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						instance.Key = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.DefaultPattern = ProtocolParser.ReadString(stream);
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

			// If a field's data runs over the limit, Position ends up past it, and that is
			// reported here instead of returning the message.
			if (stream.Position != limit)
				 throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static PatternRef DeserializeLength(Stream stream, int length, PatternRef instance)
		{
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) throw new EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						instance.Key = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.DefaultPattern = ProtocolParser.ReadString(stream);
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

		public static void Serialize(Stream stream, PatternRef instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			// A null Key or DefaultPattern throws. A null DefaultPattern throws only after Key has
			// already been written to the stream.
			if (instance.Key == null)
				throw new ProtocolBufferException("Key is required by the proto specification.");
			stream.WriteByte(10);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Key));

			if (instance.DefaultPattern == null)
				throw new ProtocolBufferException("DefaultPattern is required by the proto specification.");
			stream.WriteByte(18);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DefaultPattern));
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(PatternRef instance)
		{
			using (var ms = new MemoryStream())
			{
				PatternRef.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, PatternRef instance)
		{
			// The body is built in memory first because its length has to be written before it.
			byte[] data = PatternRef.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
