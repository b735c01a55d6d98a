/*
 * Reads and writes a small text-style protocol buffer message made of a color string, two booleans
 * and two integer fields. The overloads feed three stream readers, which stop at the end of the
 * stream, at a varint length prefix, or at a length the caller gives. In each reader, single-byte
 * tags are switched on directly and any other field is skipped unless its number is 0. Serialize
 * needs Color to be set and writes all five fields every time, even false booleans and zero
 * integers.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
	public class TextFormat 
	{
		public bool Bold { get; set; }
		public string Color { get; set; }
		public bool Italic { get; set; }
		/// <summary>
		/// ItalicAngle and Weight are stored as int but carried as 64-bit varints. See Serialize
		/// for how negative values are written.
		/// </summary>
		public int ItalicAngle { get; set; }
		public int Weight { get; set; }

		public static TextFormat Deserialize(Stream stream)
		{
			var instance = new TextFormat();
			Deserialize(stream, instance);
			return instance;
		}

		public static TextFormat DeserializeLengthDelimited(Stream stream)
		{
			var instance = new TextFormat();
			TextFormat.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static TextFormat DeserializeLength(Stream stream, int length)
		{
			var instance = new TextFormat();
			TextFormat.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static TextFormat Deserialize(byte[] buffer)
		{
			var instance = new TextFormat();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static TextFormat Deserialize(byte[] buffer, TextFormat instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until ReadByte returns -1. A repeated tag overwrites the earlier value.
		/// </summary>
		public static TextFormat Deserialize(Stream stream, TextFormat instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// 16 is (2 << 3) | 0, which is field 2, Bold, as a varint boolean. 10 is field
					// 1, Color, as a length-delimited string.
					case 16:
						instance.Bold = ProtocolParser.ReadBool(stream);
						continue;
					case 10:
						instance.Color = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Italic = ProtocolParser.ReadBool(stream);
						continue;
					// 40 and 32 are fields 5 and 4. The (int) cast keeps the low 32 bits, so a
					// wire value of 0xFFFFFFFFFFFFFFFF reads back as -1.
					case 40:
						instance.ItalicAngle = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.Weight = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// Any tag not matched above is decoded in full and skipped. A field number
						// of 0 throws because it cannot occur in valid data.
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

		public static TextFormat DeserializeLengthDelimited(Stream stream, TextFormat instance)
		{
			// The prefix is consumed before Position is read, so limit is the end of the body. For
			// example, a prefix of 4 read at position 10 gives limit 15.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;

			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) throw new EndOfStreamException();

				switch (keyByte)
				{
					case 16:
						instance.Bold = ProtocolParser.ReadBool(stream);
						continue;
					case 10:
						instance.Color = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Italic = ProtocolParser.ReadBool(stream);
						continue;
					case 40:
						instance.ItalicAngle = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.Weight = (int)ProtocolParser.ReadUInt64(stream);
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

			// Position is past limit only when the last field overran the declared length, and
			// this throws instead of returning.
			if (stream.Position != limit)
				 throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static TextFormat DeserializeLength(Stream stream, int length, TextFormat instance)
		{
			// The caller gives the body length, so nothing is read for a prefix.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) throw new EndOfStreamException();

				switch (keyByte)
				{
					case 16:
						instance.Bold = ProtocolParser.ReadBool(stream);
						continue;
					case 10:
						instance.Color = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Italic = ProtocolParser.ReadBool(stream);
						continue;
					case 40:
						instance.ItalicAngle = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.Weight = (int)ProtocolParser.ReadUInt64(stream);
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

		public static void Serialize(Stream stream, TextFormat instance)
		{
			// The buffer is popped and pushed back around the writes, which keeps the shared
			// ProtocolParser.Stack at the same depth as before the call.
			var msField = ProtocolParser.Stack.Pop();
			// Booleans are written even when false, so every serialized TextFormat carries all
			// five fields.
			stream.WriteByte(16);
			ProtocolParser.WriteBool(stream, instance.Bold);

			// Color is the only field checked. A null Color throws after Bold's tag and value are
			// already in stream.
			if (instance.Color == null)
				throw new ProtocolBufferException("Color is required by the proto specification.");
			stream.WriteByte(10);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Color));
			stream.WriteByte(24);
			ProtocolParser.WriteBool(stream, instance.Italic);
			stream.WriteByte(40);
			// Casting int to ulong sign-extends. An ItalicAngle of -1 becomes 0xFFFFFFFFFFFFFFFF,
			// a ten-byte varint, and reading it back through (int) gives -1 again.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ItalicAngle);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Weight);
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(TextFormat instance)
		{
			using (var ms = new MemoryStream())
			{
				TextFormat.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, TextFormat instance)
		{
			// The message is serialized into a separate array first, so its byte count can go out
			// as the varint prefix ahead of the body.
			byte[] data = TextFormat.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
