/*
 * Converts RoomJoinReq and RoomJoinResp to and from protobuf bytes, using the same three read
 * loops (bounded by end of stream, a length prefix, or a given length) plus Serialize and the
 * helpers built on it. RoomJoinReq carries a single varint. RoomJoinResp adds a nested RoomAttr
 * message at field 3. That field is read with RoomAttr's own length-prefixed reader, and written
 * through a scratch MemoryStream borrowed from ProtocolParser.Stack so that its size is known
 * before its bytes are copied out.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	/// <summary>
	/// Owid is field 1 (key 8). Serialize always writes it, so a zero Owid serializes as 08 00.
	/// </summary>
	public class RoomJoinReq
	{
		public int Owid { get; set; }

		public static RoomJoinReq Deserialize(Stream stream)
		{
			RoomJoinReq instance = new RoomJoinReq();
			Deserialize(stream, instance);
			return instance;
		}

		public static RoomJoinReq DeserializeLengthDelimited(Stream stream)
		{
			RoomJoinReq instance = new RoomJoinReq();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static RoomJoinReq DeserializeLength(Stream stream, int length)
		{
			RoomJoinReq instance = new RoomJoinReq();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static RoomJoinReq Deserialize(byte[] buffer)
		{
			RoomJoinReq instance = new RoomJoinReq();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static RoomJoinReq Deserialize(byte[] buffer, RoomJoinReq instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
	
		/// <summary>
		/// Reads to end of stream. Every key other than 8 is parsed and skipped, and a field number
		/// of 0 throws.
		/// </summary>
		public static RoomJoinReq Deserialize(Stream stream, RoomJoinReq instance)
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
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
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
		
		public static RoomJoinReq DeserializeLengthDelimited(Stream stream, RoomJoinReq instance)
		{
			// The limit is the prefix plus the current Position. For example, a prefix of 2 read
			// at offset 10 leaves Position 11 and limit 13, exactly enough for key 08 and a
			// one-byte varint.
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

		/// <summary>
		/// Caller-sized variant. A length that ends in the middle of a varint leaves Position past
		/// the limit, and the final check throws.
		/// </summary>
		public static RoomJoinReq DeserializeLength(Stream stream, int length, RoomJoinReq instance)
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
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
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
		public static void Serialize(Stream stream, RoomJoinReq instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(RoomJoinReq instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, RoomJoinReq instance)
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
	/// Owid and Code are varints at fields 1 and 2. RoomAttr is an optional nested message at field
	/// 3 with key 26 (3 &lt;&lt; 3 | 2, length-delimited), and stays null when the field is absent.
	/// </summary>
	public class RoomJoinResp
	{
		public int Owid { get; set; }
		
		public int Code { get; set; }
		
		public RoomAttr RoomAttr { get; set; }

		public static RoomJoinResp Deserialize(Stream stream)
		{
			RoomJoinResp instance = new RoomJoinResp();
			Deserialize(stream, instance);
			return instance;
		}

		public static RoomJoinResp DeserializeLengthDelimited(Stream stream)
		{
			RoomJoinResp instance = new RoomJoinResp();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static RoomJoinResp DeserializeLength(Stream stream, int length)
		{
			RoomJoinResp instance = new RoomJoinResp();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static RoomJoinResp Deserialize(byte[] buffer)
		{
			RoomJoinResp instance = new RoomJoinResp();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static RoomJoinResp Deserialize(byte[] buffer, RoomJoinResp instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
	
		public static RoomJoinResp Deserialize(Stream stream, RoomJoinResp instance)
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
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Code = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					// If RoomAttr already exists, the new bytes are read into that instance
					// instead of replacing it, so a second field 3 feeds the same object.
					case 26:
						if (instance.RoomAttr == null)
							instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
						else
							RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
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
		
		public static RoomJoinResp DeserializeLengthDelimited(Stream stream, RoomJoinResp instance)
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
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Code = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					// The nested reader consumes its own length prefix, so Position ends just
					// after the RoomAttr bytes. If that runs past this message's limit, the check
					// after the loop throws.
					case 26:
						if (instance.RoomAttr == null)
							instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
						else
							RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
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

		public static RoomJoinResp DeserializeLength(Stream stream, int length, RoomJoinResp instance)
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
						instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Code = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						if (instance.RoomAttr == null)
							instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
						else
							RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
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
		/// Writes fields in the order 1, 2, 3, and leaves out field 3 when RoomAttr is null.
		/// </summary>
		public static void Serialize(Stream stream, RoomJoinResp instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Code);
			if (instance.RoomAttr != null)
			{
				stream.WriteByte(26);
				// The pooled buffer may still hold bytes from an earlier use, so it is cleared
				// before RoomAttr is written into it. Its Length then supplies the prefix: for
				// example, 4 bytes of RoomAttr produce 1A 04 followed by those 4 bytes.
				msField.SetLength(0);
				RoomAttr.Serialize(msField, instance.RoomAttr);
				uint size = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, size);
				msField.WriteTo(stream);
			}
			// The buffer goes back to the shared stack only after its contents have been copied to
			// the output stream.
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(RoomJoinResp instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// The whole response, nested RoomAttr included, is built in memory first so that its total
		/// length can be written as the prefix.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, RoomJoinResp instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
