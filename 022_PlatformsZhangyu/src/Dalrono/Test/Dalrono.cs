/*
 * Reads and writes three message types in the protocol-buffer wire format: a fragment with a
 * sequence number, a mask and repeated byte blobs; a chat message with text, sender details and
 * fields numbered 16 to 18; and an exit message holding a room number. Every class has the same
 * shape. The convenience overloads create an instance, or wrap a byte array in a MemoryStream, and
 * hand it to one of three readers: read to end of stream, read a varint length prefix and parse up
 * to it, or parse a caller-given length. Each key is (field number << 3) | wire type, so most keys
 * fit in one byte and are matched directly, and anything else goes through ProtocolParser.ReadKey
 * and is skipped unless recognised. Writing emits keys and values in field-number order, and the
 * length-delimited writer buffers the whole message first so its size can precede it.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;
using System.Text;

namespace Platforms.Zhangyu.Dalrono.Test
{
	internal class PbFragment
	{
		/// <summary>
		/// Field 1, written as a varint; negative values go out sign-extended to 64 bits and come
		/// back through the int/long casts under C#'s default unchecked conversion.
		/// </summary>
		public long Seqnum { get; set; }
		public int Mask { get; set; }
		/// <summary>
		/// Field 3, repeated: each key 26 on the wire adds one entry, in stream order.
		/// </summary>
		public List<byte[]> Data { get; set; }

		/// <summary>
		/// Consumes bytes until ReadByte returns -1, so the message must be the last thing in the
		/// stream; embedded messages need the length-bounded readers.
		/// </summary>
		internal static PbFragment Deserialize(Stream stream)
		{
			PbFragment instance = new PbFragment();
			Deserialize(stream, instance);
			return instance;
		}

		internal static PbFragment DeserializeLengthDelimited(Stream stream)
		{
			PbFragment instance = new PbFragment();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// The caller supplies the byte count, e.g. from an enclosing message's length prefix,
		/// instead of reading it from the stream.
		/// </summary>
		internal static PbFragment DeserializeLength(Stream stream, int length)
		{
			PbFragment instance = new PbFragment();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbFragment Deserialize(byte[] buffer)
		{
			PbFragment instance = new PbFragment();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills an existing instance: fields present in the buffer overwrite it, absent ones keep
		/// their old values and Data entries are appended to the existing list.
		/// </summary>
		internal static PbFragment Deserialize(byte[] buffer, PbFragment instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static PbFragment Deserialize(Stream stream, PbFragment instance)
		{
			// Created only when null, so a reused instance keeps the blobs it already holds and
			// new ones are appended after them.
			if (instance.Data == null)
				instance.Data = new List<byte[]>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Key 8 is field 1 with wire type 0 (varint), 16 is field 2 varint and 26 is
					// field 3 with wire type 2 (length-delimited).
					case 8:
						instance.Seqnum = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Mask = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.Data.Add(ProtocolParser.ReadBytes(stream));
						continue;
					default:
						// Single bytes not matched above may be the first byte of a multi-byte
						// varint key or an unknown field; ReadKey finishes decoding the key so
						// SkipKey can step over its value by wire type.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							// Field number 0 is not valid in the wire format, so a zero here means
							// the reader has lost alignment with the stream.
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		internal static PbFragment DeserializeLengthDelimited(Stream stream, PbFragment instance)
		{
			if (instance.Data == null)
				instance.Data = new List<byte[]>();
			// Limit becomes an absolute position: a prefix of 5 read from the start of a
			// MemoryStream leaves Position at 1, so parsing must stop at 6. Reading Position
			// requires a stream that supports it.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					// Inside the declared length the stream must still have data; running out
					// early means a truncated message.
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Seqnum = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.Mask = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 26:
							instance.Data.Add(ProtocolParser.ReadBytes(stream));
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
				else
				{
					// Landing exactly on the limit is the normal exit; overshooting means the last
					// value extended past the declared length.
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}

		internal static PbFragment DeserializeLength(Stream stream, int length, PbFragment instance)
		{
			if (instance.Data == null)
				instance.Data = new List<byte[]>();
			// Same bounds as the length-prefixed reader, but measured from the current position
			// with no prefix read.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Seqnum = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.Mask = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 26:
							instance.Data.Add(ProtocolParser.ReadBytes(stream));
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
				else
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}

		internal static void Serialize(Stream stream, PbFragment instance)
		{
			// A MemoryStream is taken from ProtocolParser's shared stack and returned at the end,
			// so the Pop and Push must stay paired.
			MemoryStream msField = ProtocolParser.Stack.Pop();
			// Seqnum and Mask are written on every call, even when zero; only Data depends on a
			// null check.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Seqnum);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Mask);
			if (instance.Data != null)
				foreach (var datum in instance.Data)
				{
					stream.WriteByte(26);
					ProtocolParser.WriteBytes(stream, datum);
				}

			ProtocolParser.Stack.Push(msField);
		}

		/// <summary>
		/// Serialises into a private MemoryStream and returns a copy of its contents.
		/// </summary>
		internal static byte[] SerializeToBytes(PbFragment instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// The whole message is buffered first because the varint length prefix has to precede the
		/// body. For a PbExit with Room 3, the body is 8,3, so the stream receives 2,8,3.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbFragment instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}

	/// <summary>
	/// Chat message whose fields 1 to 5 and 11 to 15 use single-byte keys, while fields 16 to 18
	/// need two-byte keys and are matched only after ReadKey decodes them.
	/// </summary>
	internal class PbChat
	{
		/// <summary>
		/// Field 1, UTF-8 string.
		/// </summary>
		public string Text { get; set; }
		public int Color { get; set; }
		/// <summary>
		/// Field 3, varint.
		/// </summary>
		public long Time { get; set; }
		public string Rid { get; set; }
		/// <summary>
		/// Field 5, raw bytes kept as read, with no text decoding.
		/// </summary>
		public byte[] Cookie { get; set; }
		/// <summary>
		/// Fields 11 through 15 in order: Sid, Uid, Nickname, Avatar, Ip, all UTF-8 strings.
		/// </summary>
		public string Sid { get; set; }
		public string Uid { get; set; }
		public string Nickname { get; set; }
		public string Avatar { get; set; }
		public string Ip { get; set; }
		/// <summary>
		/// Field 16, varint; its key encodes as the two bytes 128, 1.
		/// </summary>
		public int Gender { get; set; }
		public string Role { get; set; }
		/// <summary>
		/// Field 18, a UTF-8 string.
		/// </summary>
		public string Data { get; set; }

		internal static PbChat Deserialize(Stream stream)
		{
			PbChat instance = new PbChat();
			Deserialize(stream, instance);
			return instance;
		}

		internal static PbChat DeserializeLengthDelimited(Stream stream)
		{
			PbChat instance = new PbChat();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		internal static PbChat DeserializeLength(Stream stream, int length)
		{
			PbChat instance = new PbChat();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbChat Deserialize(byte[] buffer)
		{
			PbChat instance = new PbChat();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static PbChat Deserialize(byte[] buffer, PbChat instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads to end of stream like the other plain readers; fields not present on the wire keep
		/// whatever the instance already held.
		/// </summary>
		internal static PbChat Deserialize(Stream stream, PbChat instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Keys 10, 34, 42 and 90 to 122 are length-delimited (wire type 2) for fields
					// 1, 4, 5 and 11 to 15, e.g. 90 = (11 << 3) | 2; 16 and 24 are varints for
					// fields 2 and 3.
					case 10:
						instance.Text = ProtocolParser.ReadString(stream);
						continue;
					case 16:
						instance.Color = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.Time = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 34:
						instance.Rid = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.Cookie = ProtocolParser.ReadBytes(stream);
						continue;
					case 90:
						instance.Sid = ProtocolParser.ReadString(stream);
						continue;
					case 98:
						instance.Uid = ProtocolParser.ReadString(stream);
						continue;
					case 106:
						instance.Nickname = ProtocolParser.ReadString(stream);
						continue;
					case 114:
						instance.Avatar = ProtocolParser.ReadString(stream);
						continue;
					case 122:
						instance.Ip = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Keys for field 16 and above do not fit in one byte, so 128,1 / 138,1 /
						// 146,1 arrive here and ReadKey yields fields 16, 17 and 18.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							case 16:
								// The value is read only when its wire type matches what Serialize
								// writes for this field.
								if (key.WireType != Wire.Varint)
									continue;
								instance.Gender = (int)ProtocolParser.ReadUInt64(stream);
								continue;
							case 17:
								if (key.WireType != Wire.LengthDelimited)
									continue;
								instance.Role = ProtocolParser.ReadString(stream);
								continue;
							case 18:
								if (key.WireType != Wire.LengthDelimited)
									continue;
								instance.Data = ProtocolParser.ReadString(stream);
								continue;
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		internal static PbChat DeserializeLengthDelimited(Stream stream, PbChat instance)
		{
			// The prefix counts only the bytes after itself, so the limit is taken after the
			// prefix has been consumed.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 10:
							instance.Text = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							instance.Color = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.Time = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 34:
							instance.Rid = ProtocolParser.ReadString(stream);
							continue;
						case 42:
							instance.Cookie = ProtocolParser.ReadBytes(stream);
							continue;
						case 90:
							instance.Sid = ProtocolParser.ReadString(stream);
							continue;
						case 98:
							instance.Uid = ProtocolParser.ReadString(stream);
							continue;
						case 106:
							instance.Nickname = ProtocolParser.ReadString(stream);
							continue;
						case 114:
							instance.Avatar = ProtocolParser.ReadString(stream);
							continue;
						case 122:
							instance.Ip = ProtocolParser.ReadString(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								case 16:
									if (key.WireType != Wire.Varint)
										continue;
									instance.Gender = (int)ProtocolParser.ReadUInt64(stream);
									continue;
								case 17:
									if (key.WireType != Wire.LengthDelimited)
										continue;
									instance.Role = ProtocolParser.ReadString(stream);
									continue;
								case 18:
									if (key.WireType != Wire.LengthDelimited)
										continue;
									instance.Data = ProtocolParser.ReadString(stream);
									continue;
							}
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				else
				{
					// Ending exactly on the limit finishes the message; passing it means a field
					// overran the declared length.
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}

		internal static PbChat DeserializeLength(Stream stream, int length, PbChat instance)
		{
			// Limit is computed before any read, so a negative or overlarge length shows up as an
			// immediate stop or an end-of-stream error.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 10:
							instance.Text = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							instance.Color = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.Time = (long)ProtocolParser.ReadUInt64(stream);
							continue;
						case 34:
							instance.Rid = ProtocolParser.ReadString(stream);
							continue;
						case 42:
							instance.Cookie = ProtocolParser.ReadBytes(stream);
							continue;
						case 90:
							instance.Sid = ProtocolParser.ReadString(stream);
							continue;
						case 98:
							instance.Uid = ProtocolParser.ReadString(stream);
							continue;
						case 106:
							instance.Nickname = ProtocolParser.ReadString(stream);
							continue;
						case 114:
							instance.Avatar = ProtocolParser.ReadString(stream);
							continue;
						case 122:
							instance.Ip = ProtocolParser.ReadString(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								case 16:
									if (key.WireType != Wire.Varint)
										continue;
									instance.Gender = (int)ProtocolParser.ReadUInt64(stream);
									continue;
								case 17:
									if (key.WireType != Wire.LengthDelimited)
										continue;
									instance.Role = ProtocolParser.ReadString(stream);
									continue;
								case 18:
									if (key.WireType != Wire.LengthDelimited)
										continue;
									instance.Data = ProtocolParser.ReadString(stream);
									continue;
							}
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				else
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}

		/// <summary>
		/// Strings are UTF-8 encoded and written as length plus bytes only when non-null; an empty
		/// string still writes its key and a zero length. Color, Time and Gender are written on
		/// every call.
		/// </summary>
		internal static void Serialize(Stream stream, PbChat instance)
		{
			MemoryStream msField = ProtocolParser.Stack.Pop();
			if (instance.Text != null)
			{
				stream.WriteByte(10);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Text));
			}

			stream.WriteByte(16);
			// A negative Color is sign-extended to 64 bits, giving a ten-byte varint that the
			// reader's int cast turns back into the same value.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Time);
			if (instance.Rid != null)
			{
				stream.WriteByte(34);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Rid));
			}

			if (instance.Cookie != null)
			{
				stream.WriteByte(42);
				ProtocolParser.WriteBytes(stream, instance.Cookie);
			}

			if (instance.Sid != null)
			{
				stream.WriteByte(90);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Sid));
			}

			if (instance.Uid != null)
			{
				stream.WriteByte(98);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Uid));
			}

			if (instance.Nickname != null)
			{
				stream.WriteByte(106);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Nickname));
			}

			if (instance.Avatar != null)
			{
				stream.WriteByte(114);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Avatar));
			}

			if (instance.Ip != null)
			{
				stream.WriteByte(122);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Ip));
			}

			// Field 16 varint: (16 << 3) | 0 = 128, which as a varint is 0x80 0x01, so the key
			// takes two bytes.
			stream.WriteByte(128); stream.WriteByte(1);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Gender);
			if (instance.Role != null)
			{
				// Field 17 length-delimited: (17 << 3) | 2 = 138, written as the varint bytes 138,
				// 1.
				stream.WriteByte(138); stream.WriteByte(1);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Role));
			}

			if (instance.Data != null)
			{
				// Field 18 length-delimited: (18 << 3) | 2 = 146, written as 146, 1.
				stream.WriteByte(146); stream.WriteByte(1);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Data));
			}

			// Returns the stream taken at the start, keeping the shared stack balanced.
			ProtocolParser.Stack.Push(msField);
		}

		internal static byte[] SerializeToBytes(PbChat instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Same shape as the fragment writer: the body is buffered to learn its length, the length
		/// goes out as a varint, then the body follows.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbChat instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}

	/// <summary>
	/// Single-field message: field 1, a varint carrying Room.
	/// </summary>
	internal class PbExit
	{
		public int Room { get; set; }

		internal static PbExit Deserialize(Stream stream)
		{
			PbExit instance = new PbExit();
			Deserialize(stream, instance);
			return instance;
		}

		internal static PbExit DeserializeLengthDelimited(Stream stream)
		{
			PbExit instance = new PbExit();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		internal static PbExit DeserializeLength(Stream stream, int length)
		{
			PbExit instance = new PbExit();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbExit Deserialize(byte[] buffer)
		{
			PbExit instance = new PbExit();
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static PbExit Deserialize(byte[] buffer, PbExit instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// With one known key, every other byte is decoded as a full key and its value skipped, so
		/// extra fields from a newer writer are ignored.
		/// </summary>
		internal static PbExit Deserialize(Stream stream, PbExit instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Key 8 is field 1, varint; the value is truncated to its low 32 bits when
					// cast to int.
					case 8:
						instance.Room = (int)ProtocolParser.ReadUInt64(stream);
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

		internal static PbExit DeserializeLengthDelimited(Stream stream, PbExit instance)
		{
			// The prefix is read as a 32-bit varint and widened to long before the current
			// position is added.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Room = (int)ProtocolParser.ReadUInt64(stream);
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
				else
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}

		internal static PbExit DeserializeLength(Stream stream, int length, PbExit instance)
		{
			// No prefix is read; the caller is responsible for the length matching the encoded
			// message.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Room = (int)ProtocolParser.ReadUInt64(stream);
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
				else
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}

		/// <summary>
		/// Writes only key 8 and Room, so Room 0 still encodes as the two bytes 8, 0.
		/// </summary>
		internal static void Serialize(Stream stream, PbExit instance)
		{
			MemoryStream msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Room);
			ProtocolParser.Stack.Push(msField);
		}

		internal static byte[] SerializeToBytes(PbExit instance)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// The prefix is the body length, which for a one-field PbExit is at most eleven bytes: one
		/// key byte plus up to ten varint bytes.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbExit instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
