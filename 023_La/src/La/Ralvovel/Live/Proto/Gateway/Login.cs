/*
 * Converts two message classes to and from the protobuf wire format by hand. Each key byte is
 * (field number << 3) | wire type, so 8 means field 1 as a varint and 18 means field 2 as a
 * length-delimited value. Reading goes through one of three loops that differ only in where they
 * stop: at end of stream, at a varint length prefix read first, or at a length the caller gives.
 * The other Deserialize overloads only create an instance or wrap a byte array in a MemoryStream
 * before calling one of these loops. Writing goes through Serialize, which the byte-array and
 * length-prefixed helpers build on, and which borrows a buffer from the shared
 * ProtocolParser.Stack and hands it back at the end.
 */
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	/// <summary>
	/// Eight fields, numbered 1 to 8 on the wire in declaration order. Uid and Rt are varints, and
	/// the other six are UTF-8 strings that Serialize requires to be non-null.
	/// </summary>
	public class LoginReq
	{
		/// <summary>
		/// Key 8. On write, a negative value such as -1 sign-extends to (ulong)
		/// 18446744073709551615, and the (int) cast on read truncates it back to -1.
		/// </summary>
		public int Uid { get; set; }
		
		public string Pwd { get; set; }
		
		public string Devid { get; set; }
		
		public string App { get; set; }
		
		public long Rt { get; set; }
		
		public string Vk { get; set; }
		
		public string Ver { get; set; }
		
		public string Channel { get; set; }

		public static LoginReq Deserialize(Stream stream)
		{
			LoginReq instance = new LoginReq();
			Deserialize(stream, instance);
			return instance;
		}

		public static LoginReq DeserializeLengthDelimited(Stream stream)
		{
			LoginReq instance = new LoginReq();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static LoginReq DeserializeLength(Stream stream, int length)
		{
			LoginReq instance = new LoginReq();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static LoginReq Deserialize(byte[] buffer)
		{
			LoginReq instance = new LoginReq();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges into an existing instance: fields absent from the buffer keep their current
		/// values, and fields present overwrite them.
		/// </summary>
		public static LoginReq Deserialize(byte[] buffer, LoginReq instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
	
		/// <summary>
		/// Reads until ReadByte returns -1, so the message must fill the rest of the stream. An
		/// empty stream returns the instance untouched, and a field that appears twice keeps the
		/// last value read.
		/// </summary>
		public static LoginReq Deserialize(Stream stream, LoginReq instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
				{
					break;
				}
				// Known keys are matched as single raw bytes, which works because field numbers 1
				// to 15 encode their key in one byte. Any other byte falls through to the general
				// key parser below.
				switch (keyByte)
				{
					case 8:
						instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.Pwd = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						instance.Devid = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.App = ProtocolParser.ReadString(stream);
						continue;
					case 40:
						instance.Rt = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.Vk = ProtocolParser.ReadString(stream);
						continue;
					case 58:
						instance.Ver = ProtocolParser.ReadString(stream);
						continue;
					case 66:
						instance.Channel = ProtocolParser.ReadString(stream);
						continue;
				}
				// Unknown fields are parsed into a Key and skipped according to their wire type,
				// so extra fields from a sender do not stop decoding. Field number 0 is never
				// valid in protobuf, so it marks corrupt input.
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		
		public static LoginReq DeserializeLengthDelimited(Stream stream, LoginReq instance)
		{
			// The prefix is the message's byte count, and adding the current Position turns it
			// into an absolute end offset. For example, a prefix of 5 read at offset 0 leaves
			// Position 1, so limit is 6. The stream must support Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				// Reaching end of stream before limit means the prefix promised more bytes than
				// exist.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.Pwd = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						instance.Devid = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.App = ProtocolParser.ReadString(stream);
						continue;
					case 40:
						instance.Rt = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.Vk = ProtocolParser.ReadString(stream);
						continue;
					case 58:
						instance.Ver = ProtocolParser.ReadString(stream);
						continue;
					case 66:
						instance.Channel = ProtocolParser.ReadString(stream);
						continue;
				}
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			// A field whose value crosses the limit leaves Position beyond it. The loop then
			// exits, and this check rejects the message instead of returning fields that consumed
			// bytes after it.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static LoginReq DeserializeLength(Stream stream, int length, LoginReq instance)
		{
			// Same loop as the length-prefixed variant, but the caller supplies the byte count. A
			// length of 0 returns the instance unchanged at once.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.Pwd = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						instance.Devid = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.App = ProtocolParser.ReadString(stream);
						continue;
					case 40:
						instance.Rt = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						instance.Vk = ProtocolParser.ReadString(stream);
						continue;
					case 58:
						instance.Ver = ProtocolParser.ReadString(stream);
						continue;
					case 66:
						instance.Channel = ProtocolParser.ReadString(stream);
						continue;
				}
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			// don't go over the specified size
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		/// <summary>
		/// Writes all eight fields in field order. Uid and Rt are written even when they are zero.
		/// Each required string is checked just before its own key, so on a null the bytes of
		/// earlier fields are already in the stream when the exception is thrown.
		/// </summary>
		public static void Serialize(Stream stream, LoginReq instance)
		{
			// Taken from the shared ProtocolParser.Stack and pushed back at the end. This message
			// has no nested fields, so the buffer is not written to here.
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
			if (instance.Pwd == null)
				throw new ProtocolBufferException("Pwd is required by the proto specification.");
			stream.WriteByte(18);
			// Strings go out as a varint byte count followed by their UTF-8 bytes, so a non-ASCII
			// character takes more than one byte.
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Pwd));
			if (instance.Devid == null)
				throw new ProtocolBufferException("Devid is required by the proto specification.");
			stream.WriteByte(26);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Devid));
			if (instance.App == null)
				throw new ProtocolBufferException("App is required by the proto specification.");
			stream.WriteByte(34);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.App));
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Rt);
			if (instance.Vk == null)
				throw new ProtocolBufferException("Vk is required by the proto specification.");
			stream.WriteByte(50);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Vk));
			if (instance.Ver == null)
				throw new ProtocolBufferException("Ver is required by the proto specification.");
			stream.WriteByte(58);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Ver));
			if (instance.Channel == null)
				throw new ProtocolBufferException("Channel is required by the proto specification.");
			stream.WriteByte(66);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Channel));
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(LoginReq instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// The body is serialized to an array first because its length must be known before the
		/// prefix is written. DeserializeLengthDelimited reads this layout back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, LoginReq instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
namespace La.Ralvovel.Live.Proto.Gateway
{
	/// <summary>
	/// Two varint fields: Status is field 1 (key 8) and Uid is field 2 (key 16). Serialize has no
	/// null checks because neither field can be null.
	/// </summary>
	public class LoginResp
	{
		public int Status { get; set; }
		
		public int Uid { get; set; }

		public static LoginResp Deserialize(Stream stream)
		{
			LoginResp instance = new LoginResp();
			Deserialize(stream, instance);
			return instance;
		}

		public static LoginResp DeserializeLengthDelimited(Stream stream)
		{
			LoginResp instance = new LoginResp();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static LoginResp DeserializeLength(Stream stream, int length)
		{
			LoginResp instance = new LoginResp();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static LoginResp Deserialize(byte[] buffer)
		{
			LoginResp instance = new LoginResp();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static LoginResp Deserialize(byte[] buffer, LoginResp instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
	
		/// <summary>
		/// Same end-of-stream loop as in LoginReq, matching only keys 8 and 16 and skipping
		/// everything else.
		/// </summary>
		public static LoginResp Deserialize(Stream stream, LoginResp instance)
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
					case 8:
						instance.Status = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		
		public static LoginResp DeserializeLengthDelimited(Stream stream, LoginResp instance)
		{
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
						instance.Status = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static LoginResp DeserializeLength(Stream stream, int length, LoginResp instance)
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
						instance.Status = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Uid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			// don't go over the specified size
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		/// <summary>
		/// Both fields are always written, so the output is never empty. Status 0 and Uid 0 produce
		/// the four bytes 08 00 10 00.
		/// </summary>
		public static void Serialize(Stream stream, LoginResp instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Uid);
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(LoginResp instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, LoginResp instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
