/*
 * Reads and writes a protocol buffer message with five string fields, two 64-bit integer fields
 * and two nested messages, a Common and a Text. The three stream readers share one tag switch and
 * differ only in where they stop: at the end of the stream, at a varint length prefix, or at a
 * length the caller gives. Nested messages are read through their own DeserializeLengthDelimited
 * and are merged into the existing object when one is already set. Serialize writes every field
 * and throws on any null string or nested object. It measures each nested message in a buffer
 * taken from ProtocolParser.Stack before writing it.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
	public class SunDailyRankMessage 
	{
		public string AfterContent { get; set; }
		public Text AfterDisplayText { get; set; }
		public Common Common { get; set; }
		public string Content { get; set; }
		/// <summary>
		/// Duration and MessageType are read as unsigned varints and cast to long, so a negative
		/// value round-trips as its two's-complement bit pattern.
		/// </summary>
		public long Duration { get; set; }
		public string Extra { get; set; }
		public long MessageType { get; set; }
		public string Schema { get; set; }
		public string Style { get; set; }

		public static SunDailyRankMessage Deserialize(Stream stream)
		{
			var instance = new SunDailyRankMessage();
			Deserialize(stream, instance);
			return instance;
		}

		public static SunDailyRankMessage DeserializeLengthDelimited(Stream stream)
		{
			var instance = new SunDailyRankMessage();
			SunDailyRankMessage.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static SunDailyRankMessage DeserializeLength(Stream stream, int length)
		{
			var instance = new SunDailyRankMessage();
			SunDailyRankMessage.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static SunDailyRankMessage Deserialize(byte[] buffer)
		{
			var instance = new SunDailyRankMessage();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static SunDailyRankMessage Deserialize(byte[] buffer, SunDailyRankMessage instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads tags until the stream ends. A repeated string or integer field overwrites the
		/// earlier value, while a repeated nested field is merged into the same object.
		/// </summary>
		public static SunDailyRankMessage Deserialize(Stream stream, SunDailyRankMessage instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// 34 is (4 << 3) | 2, which is field 4, AfterContent, a length-delimited
					// string.
					case 34:
						instance.AfterContent = ProtocolParser.ReadString(stream);
						continue;
					// 74 is (9 << 3) | 2, which is field 9. The nested Text carries its own varint
					// length prefix. If AfterDisplayText is already set, a second occurrence is
					// merged into it instead of replacing it.
					case 74:
						if (instance.AfterDisplayText == null)
							instance.AfterDisplayText = Text.DeserializeLengthDelimited(stream);
						else
							Text.DeserializeLengthDelimited(stream, instance.AfterDisplayText);
						continue;
					// 10 is field 1, the Common header, and it follows the same create-or-merge
					// rule as field 9.
					case 10:
						if (instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 18:
						instance.Content = ProtocolParser.ReadString(stream);
						continue;
					// 24 is (3 << 3) | 0, which is field 3 as a varint.
					case 24:
						instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 58:
						instance.Extra = ProtocolParser.ReadString(stream);
						continue;
					// 40 is field 5 as a varint. The string tags 58, 50 and 66 are fields 7, 6 and
					// 8.
					case 40:
						instance.MessageType = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.Schema = ProtocolParser.ReadString(stream);
						continue;
					case 66:
						instance.Style = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Unrecognised tags, including multi-byte keys, are decoded in full and
						// skipped. Only field 0 is treated as corrupt data.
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

		public static SunDailyRankMessage DeserializeLengthDelimited(Stream stream, SunDailyRankMessage instance)
		{
			// ReadUInt32 consumes the varint prefix first, so adding the position after it makes
			// limit point at the end of the body.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;

			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) throw new EndOfStreamException();

				switch (keyByte)
				{
					case 34:
						instance.AfterContent = ProtocolParser.ReadString(stream);
						continue;
					case 74:
						if (instance.AfterDisplayText == null)
							instance.AfterDisplayText = Text.DeserializeLengthDelimited(stream);
						else
							Text.DeserializeLengthDelimited(stream, instance.AfterDisplayText);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 18:
						instance.Content = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 58:
						instance.Extra = ProtocolParser.ReadString(stream);
						continue;
					case 40:
						instance.MessageType = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.Schema = ProtocolParser.ReadString(stream);
						continue;
					case 66:
						instance.Style = ProtocolParser.ReadString(stream);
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

			// This catches a last field whose bytes ran past the declared body length.
			if (stream.Position != limit)
				 throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static SunDailyRankMessage DeserializeLength(Stream stream, int length, SunDailyRankMessage instance)
		{
			// The caller supplies the body length, so no prefix is read from the stream here.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1) throw new EndOfStreamException();

				switch (keyByte)
				{
					case 34:
						instance.AfterContent = ProtocolParser.ReadString(stream);
						continue;
					case 74:
						if (instance.AfterDisplayText == null)
							instance.AfterDisplayText = Text.DeserializeLengthDelimited(stream);
						else
							Text.DeserializeLengthDelimited(stream, instance.AfterDisplayText);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 18:
						instance.Content = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 58:
						instance.Extra = ProtocolParser.ReadString(stream);
						continue;
					case 40:
						instance.MessageType = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.Schema = ProtocolParser.ReadString(stream);
						continue;
					case 66:
						instance.Style = ProtocolParser.ReadString(stream);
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

		public static void Serialize(Stream stream, SunDailyRankMessage instance)
		{
			// msField is a scratch MemoryStream borrowed from the shared ProtocolParser.Stack and
			// pushed back at the end of a normal run. It holds each nested message while it is
			// measured.
			var msField = ProtocolParser.Stack.Pop();
			if (instance.AfterContent == null)
				throw new ProtocolBufferException("AfterContent is required by the proto specification.");
			// Fields are written in property order, not field-number order: 4, 9, 1, 2, 3, 7, 5,
			// 6, 8. The readers accept any order because each tag is dispatched on its own.
			stream.WriteByte(34);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.AfterContent));

			if (instance.AfterDisplayText == null)
				throw new ProtocolBufferException("AfterDisplayText is required by the proto specification.");
			stream.WriteByte(74);
			// SetLength(0) empties the buffer so only this nested message is measured. Its length
			// is written as a varint, and then WriteTo copies the bytes. This gives the tag,
			// length, body layout that the nested DeserializeLengthDelimited reads.
			msField.SetLength(0);
			Text.Serialize(msField, instance.AfterDisplayText);
			uint AfterDisplayTextLength = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, AfterDisplayTextLength);
			msField.WriteTo(stream);

			if (instance.Common == null)
				throw new ProtocolBufferException("Common is required by the proto specification.");
			stream.WriteByte(10);
			// The buffer is cleared again for Common, because AfterDisplayText's bytes have
			// already been copied out to stream.
			msField.SetLength(0);
			Platforms.Douyin.Proto.Common.Serialize(msField, instance.Common);
			uint CommonLength = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, CommonLength);
			msField.WriteTo(stream);

			if (instance.Content == null)
				throw new ProtocolBufferException("Content is required by the proto specification.");
			stream.WriteByte(18);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Content));
			// Integer fields have no null check and are always written, zero included. A negative
			// Duration becomes a large unsigned varint through the ulong cast.
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Duration);
			// A null field throws after the fields before it have already reached stream, which
			// leaves a partial message there.
			if (instance.Extra == null)
				throw new ProtocolBufferException("Extra is required by the proto specification.");
			stream.WriteByte(58);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Extra));
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.MessageType);
			if (instance.Schema == null)
				throw new ProtocolBufferException("Schema is required by the proto specification.");
			stream.WriteByte(50);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Schema));
			if (instance.Style == null)
				throw new ProtocolBufferException("Style is required by the proto specification.");
			stream.WriteByte(66);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Style));
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(SunDailyRankMessage instance)
		{
			using (var ms = new MemoryStream())
			{
				SunDailyRankMessage.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, SunDailyRankMessage instance)
		{
			// SerializeToBytes uses its own MemoryStream, so the whole body and its length are
			// known before the prefix is written.
			byte[] data = SunDailyRankMessage.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
