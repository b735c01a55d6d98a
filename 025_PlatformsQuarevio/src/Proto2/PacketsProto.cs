/*
 * Reads and writes two protocol-buffer messages by hand. One is a header of command, subcommand,
 * id bytes and route key; the other is a token request carrying login type, account name, auth
 * data, tourist flag and password. Each type can read to end of stream, after a length prefix, or
 * over a length the caller gives, and every mode runs the same per-field switch that assigns
 * properties into a supplied instance. Writing emits fields in ascending field-number order and
 * can be wrapped with the length prefix that DeserializeLengthDelimited reads back. Primitive
 * encoding and the skipping of unknown fields are left to ProtocolParser.
 */
using System.Collections.Generic;
using System.IO;
namespace Platforms.Quarevio.Proto2
{
	/// <summary>
	/// Message header. After a read, any field absent from the input keeps the value the instance
	/// already held, which is zero or null for a new one.
	/// </summary>
	internal class CSHead 
	{
		internal uint Command { get; set; }
		internal uint Subcmd { get; set; }
		internal byte[] Uuid { get; set; }
		internal uint RouteKey { get; set; }
	
	/// <summary>
	/// Creates a new instance and reads fields until the stream reports end, so the whole remaining
	/// stream is treated as one message.
	/// </summary>
	internal static CSHead Deserialize(Stream stream)
	{
		 CSHead instance = new CSHead();	
		Deserialize(stream, instance); return instance;
	}

	internal static CSHead DeserializeLengthDelimited(Stream stream)
	{
		 CSHead instance = new CSHead();
		 DeserializeLengthDelimited(stream, instance);
      	return instance;
	}

	internal static CSHead DeserializeLength(Stream stream, int length)
	{
		 CSHead instance = new CSHead();
        DeserializeLength(stream, length, instance);
		return instance;
	}

	/// <summary>
	/// Wraps the buffer in a MemoryStream, so the message spans exactly the buffer's bytes.
	/// </summary>
	internal static CSHead Deserialize(byte[] buffer)
	{
		CSHead instance = new CSHead();
		using (MemoryStream ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	/// <summary>
	/// Merges the buffer's fields into an existing instance and returns that same instance.
	/// </summary>
	internal static CSHead Deserialize(byte[] buffer, CSHead instance)
	{
		using (MemoryStream ms = new MemoryStream(buffer))
			return Deserialize(ms, instance);
	}

	/// <summary>
	/// With no length bound, the loop stops only at end of stream. A field that appears twice is
	/// read twice, and the later value wins.
	/// </summary>
	internal static CSHead Deserialize(Stream stream, CSHead instance)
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
				// A protobuf key is the field number shifted left three bits plus the wire type.
				// So 8 is field 1 with wire type 0 (varint), 16 is field 2 type 0, 34 is field 4
				// type 2 (length-delimited) and 72 is field 9 type 0.
				case 8:
					instance.Command = ProtocolParser.ReadUInt32(stream);
					continue;
				case 16:
					instance.Subcmd = ProtocolParser.ReadUInt32(stream);
					continue;
				case 34:
					instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 72:
					instance.RouteKey = ProtocolParser.ReadUInt32(stream);
					continue;
				default:
				{
					// Any other key is decoded in full, since it may span several bytes, and its
					// value is skipped, so unknown fields are tolerated. Only field number 0,
					// which the format never uses, aborts the read.
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				    if (key.Field == 0)
						throw new  ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		 
				 	ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
		}
		
		return instance;
	}
	
	internal static CSHead DeserializeLengthDelimited(Stream stream, CSHead instance)
	{
		// The length prefix is counted from the position just after it: a prefix of 5 that ends at
		// position 11 sets the limit to 16. The stream must support Position.
		long limit = ProtocolParser.ReadUInt32(stream);
		limit += stream.Position;
		while (true)
		{
			// Landing exactly on the limit ends the message. Landing beyond it means a field ran
			// across the boundary, which throws instead of returning a partly read message.
			if (stream.Position >= limit)
			{
				if (stream.Position == limit)
				{
					break;
				}
				else
				{
					throw new ProtocolBufferException("Read past max limit");
				}
			}
			int keyByte = stream.ReadByte();
			// Running out of bytes before the limit is an error here, unlike the unbounded reader,
			// where end of stream is the normal stop.
			if (keyByte == -1) throw new EndOfStreamException();
			switch (keyByte)
			{
				case 8:
					instance.Command = ProtocolParser.ReadUInt32(stream);
					continue;
				case 16:
					instance.Subcmd = ProtocolParser.ReadUInt32(stream);
					continue;
				case 34:
					instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 72:
					instance.RouteKey = ProtocolParser.ReadUInt32(stream);
					continue;
				default:
				{
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				    if (key.Field == 0)
						throw new  ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		 
				 	ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
		}
		return instance;
	}

	internal static CSHead DeserializeLength(Stream stream, int length, CSHead instance)
	{
		// Same bounded loop as the length-delimited reader, but the caller supplies the length, so
		// no prefix is consumed; a length of 0 returns the instance untouched.
		long limit = stream.Position + length;
		while (true)
		{
			if (stream.Position >= limit)
			{
				if (stream.Position == limit)
				{
					break;
				}
				else
				{
					throw new ProtocolBufferException("Read past max limit");
				}
			}
			int keyByte = stream.ReadByte();
			if (keyByte == -1) throw new EndOfStreamException();
			switch (keyByte)
			{
				case 8:
					instance.Command = ProtocolParser.ReadUInt32(stream);
					continue;
				case 16:
					instance.Subcmd = ProtocolParser.ReadUInt32(stream);
					continue;
				case 34:
					instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 72:
					instance.RouteKey = ProtocolParser.ReadUInt32(stream);
					continue;
				default:
				{
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				    if (key.Field == 0)
						throw new  ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		 
				 	ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
		}
		return instance;
	}
	internal static void Serialize(Stream stream, CSHead instance)
	{
		MemoryStream ms = ProtocolParser.Stack.Pop();
		
		// Command, subcommand and route key are written even when zero. Uuid is left out when
		// null, so it reads back as null into a new instance.
		stream.WriteByte(8);
		ProtocolParser.WriteUInt32(stream, instance.Command);
		stream.WriteByte(16);
		ProtocolParser.WriteUInt32(stream, instance.Subcmd);
	
		if(instance.Uuid != null)
		{
			stream.WriteByte(34);
			ProtocolParser.WriteBytes(stream, instance.Uuid);
		}
		stream.WriteByte(72);
		ProtocolParser.WriteUInt32(stream, instance.RouteKey);
	
		ProtocolParser.Stack.Push(ms);
	}

	/// <summary>
	/// Serializes into a fresh MemoryStream and returns a copy of its bytes.
	/// </summary>
	internal static byte[] SerializeToBytes(CSHead instance)
	{
		using (var ms = new MemoryStream())
			{ Serialize(ms, instance); return ms.ToArray(); }
	}

	/// <summary>
	/// Writes the body length first and then the body, which is the layout
	/// DeserializeLengthDelimited expects.
	/// </summary>
	internal static void SerializeLengthDelimited(Stream stream, CSHead instance)
	{
		byte[] buffer = SerializeToBytes(instance);
		ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
		stream.Write(buffer, 0, buffer.Length);
	}
	}
	/// <summary>
	/// Token request. Serialize requires AccountName and AuthData and writes Password only when it
	/// is set, but the readers accept input that lacks any of them.
	/// </summary>
	internal class GetTokenReq 
	{
		internal uint LoginType { get; set; }
		internal byte[] AccountName { get; set; }
		internal byte[] AuthData { get; set; }
		internal uint IsTourist { get; set; }
		internal byte[] Password { get; set; }
	
	internal static GetTokenReq Deserialize(Stream stream)
	{
		 GetTokenReq instance = new GetTokenReq();	
		Deserialize(stream, instance); return instance;
	}

	internal static GetTokenReq DeserializeLengthDelimited(Stream stream)
	{
		 GetTokenReq instance = new GetTokenReq();
		 DeserializeLengthDelimited(stream, instance);
      	return instance;
	}

	internal static GetTokenReq DeserializeLength(Stream stream, int length)
	{
		 GetTokenReq instance = new GetTokenReq();
        DeserializeLength(stream, length, instance);
		return instance;
	}

	internal static GetTokenReq Deserialize(byte[] buffer)
	{
		GetTokenReq instance = new GetTokenReq();
		using (MemoryStream ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	internal static GetTokenReq Deserialize(byte[] buffer, GetTokenReq instance)
	{
		using (MemoryStream ms = new MemoryStream(buffer))
			return Deserialize(ms, instance);
	}

	internal static GetTokenReq Deserialize(Stream stream, GetTokenReq instance)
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
				// Key bytes decode as: 8 is field 1 varint, 18 field 2 length-delimited, 26 field
				// 3 length-delimited, 32 field 4 varint and 50 field 6 length-delimited.
				case 8:
					instance.LoginType = ProtocolParser.ReadUInt32(stream);
					continue;
				case 18:
					instance.AccountName = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					instance.AuthData = ProtocolParser.ReadBytes(stream);
					continue;
				case 32:
					instance.IsTourist = ProtocolParser.ReadUInt32(stream);
					continue;
				case 50:
					instance.Password = ProtocolParser.ReadBytes(stream);
					continue;
				default:
				{
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				    if (key.Field == 0)
						throw new  ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		 
				 	ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
		}
		
		return instance;
	}
	
	/// <summary>
	/// Bounded by a length prefix exactly as in CSHead: it ends at the limit and throws when
	/// reading past it or at an early end of stream.
	/// </summary>
	internal static GetTokenReq DeserializeLengthDelimited(Stream stream, GetTokenReq instance)
	{
		long limit = ProtocolParser.ReadUInt32(stream);
		limit += stream.Position;
		while (true)
		{
			if (stream.Position >= limit)
			{
				if (stream.Position == limit)
				{
					break;
				}
				else
				{
					throw new ProtocolBufferException("Read past max limit");
				}
			}
			int keyByte = stream.ReadByte();
			if (keyByte == -1) throw new EndOfStreamException();
			switch (keyByte)
			{
				case 8:
					instance.LoginType = ProtocolParser.ReadUInt32(stream);
					continue;
				case 18:
					instance.AccountName = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					instance.AuthData = ProtocolParser.ReadBytes(stream);
					continue;
				case 32:
					instance.IsTourist = ProtocolParser.ReadUInt32(stream);
					continue;
				case 50:
					instance.Password = ProtocolParser.ReadBytes(stream);
					continue;
				default:
				{
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				    if (key.Field == 0)
						throw new  ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		 
				 	ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
		}
		return instance;
	}

	internal static GetTokenReq DeserializeLength(Stream stream, int length, GetTokenReq instance)
	{
		long limit = stream.Position + length;
		while (true)
		{
			if (stream.Position >= limit)
			{
				if (stream.Position == limit)
				{
					break;
				}
				else
				{
					throw new ProtocolBufferException("Read past max limit");
				}
			}
			int keyByte = stream.ReadByte();
			if (keyByte == -1) throw new EndOfStreamException();
			switch (keyByte)
			{
				case 8:
					instance.LoginType = ProtocolParser.ReadUInt32(stream);
					continue;
				case 18:
					instance.AccountName = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					instance.AuthData = ProtocolParser.ReadBytes(stream);
					continue;
				case 32:
					instance.IsTourist = ProtocolParser.ReadUInt32(stream);
					continue;
				case 50:
					instance.Password = ProtocolParser.ReadBytes(stream);
					continue;
				default:
				{
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				    if (key.Field == 0)
						throw new  ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		 
				 	ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
		}
		return instance;
	}
	/// <summary>
	/// Fields are written in the order 1, 2, 3, 4, 6; a null AccountName or AuthData throws
	/// ProtocolBufferException.
	/// </summary>
	internal static void Serialize(Stream stream, GetTokenReq instance)
	{
		MemoryStream ms = ProtocolParser.Stack.Pop();
		
		stream.WriteByte(8);
		ProtocolParser.WriteUInt32(stream, instance.LoginType);
		if(instance.AccountName == null) throw new ProtocolBufferException("AccountName is required by the proto specification.");
		stream.WriteByte(18);
		ProtocolParser.WriteBytes(stream, instance.AccountName);
		if(instance.AuthData == null) throw new ProtocolBufferException("AuthData is required by the proto specification.");
		stream.WriteByte(26);
		ProtocolParser.WriteBytes(stream, instance.AuthData);
		stream.WriteByte(32);
		ProtocolParser.WriteUInt32(stream, instance.IsTourist);
	
		if(instance.Password != null)
		{
			stream.WriteByte(50);
			ProtocolParser.WriteBytes(stream, instance.Password);
		}
		ProtocolParser.Stack.Push(ms);
	}

	internal static byte[] SerializeToBytes(GetTokenReq instance)
	{
		using (var ms = new MemoryStream())
			{ Serialize(ms, instance); return ms.ToArray(); }
	}

	/// <summary>
	/// Writes the length prefix and then the body, mirroring the CSHead version.
	/// </summary>
	internal static void SerializeLengthDelimited(Stream stream, GetTokenReq instance)
	{
		byte[] buffer = SerializeToBytes(instance);
		ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
		stream.Write(buffer, 0, buffer.Length);
	}
	}
}
