/*
 * Defines three more messages in protocol buffer wire format and the packet that carries them.
 * PbJoin has four optional scalar fields that are written only when non-null. PbAloha has no
 * fields, so it decodes by skipping everything and encodes to zero bytes. PbPacket holds up to
 * five nested messages. Each is written with a length prefix and read back through that message's
 * own DeserializeLengthDelimited, which stops at the prefix's limit and leaves the stream at the
 * next key. Serializers borrow a MemoryStream from ProtocolParser.Stack and push it back. The
 * unbounded Deserialize reads to the end of the stream, so separating messages depends on the
 * length-prefixed or explicit-length variants.
 */
using System.IO;

using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;

namespace Platforms.Zhangyu.Dalrono.Test {
	/// <summary>
	/// Four optional fields. A null property is left out when writing, and a field absent from the
	/// input stays null after reading.
	/// </summary>
	internal class PbJoin {
		internal string Room {
			get;
			set;
		}
		internal int? Minutes {
			get;
			set;
		}
		internal bool? Quiet {
			get;
			set;
		}
		internal bool? Nolimit {
			get;
			set;
		}

		/// <summary>
		/// Writes fields in order 1 to 4. Room uses key 0x0a (field 1, length-delimited) followed
		/// by its UTF-8 byte count and bytes. Minutes uses key 0x10 as a varint. Quiet and Nolimit
		/// use keys 0x18 and 0x20. Room "ab" with Minutes 3 and both flags null gives 0a 02 61 62
		/// 10 03.
		/// </summary>
		internal static void Serialize(Stream stream, PbJoin instance) {
			var stack = ProtocolParser.Stack.Pop();
			if (instance.Room != null)
			{
				stream.WriteByte(0x0a);
				ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Room));
			}
			if (instance.Minutes != null)
			{
				stream.WriteByte(0x10);
				// The nullable int is cast straight to ulong, so a negative Minutes is widened
				// with its sign bits set. The int cast on the read side recovers the value.
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Minutes);
			}
			if (instance.Quiet != null)
			{
				stream.WriteByte(0x18);
				ProtocolParser.WriteBool(stream, (bool)instance.Quiet);
			}
			if (instance.Nolimit != null)
			{
				stream.WriteByte(0x20);
				ProtocolParser.WriteBool(stream, (bool)instance.Nolimit);
			ProtocolParser.Stack.Push(stack);
			}
		}
		
		internal static PbJoin Deserialize(Stream stream) {
			var instance = new PbJoin();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static PbJoin DeserializeLengthDelimited(Stream stream) {
			var instance = new PbJoin();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static PbJoin DeserializeLength(Stream stream, int length) {
			var instance = new PbJoin();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbJoin Deserialize(byte[] buffer) {
			var instance = new PbJoin();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes into an existing instance, so fields absent from the buffer keep their current
		/// values.
		/// </summary>
		internal static PbJoin Deserialize(byte[] buffer, PbJoin instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Duplicate keys overwrite earlier values, so the last occurrence in the stream wins. Room
		/// is decoded by ReadString from a length-prefixed UTF-8 run.
		/// </summary>
		internal static PbJoin Deserialize(Stream stream, PbJoin instance) {
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Key 10 is field 1 with wire type 2 (length-delimited). Keys 16, 24 and 32
					// are fields 2, 3 and 4 with wire type 0 (varint).
					case 10:
						instance.Room = ProtocolParser.ReadString(stream);
						continue;
					case 16:
						instance.Minutes = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.Quiet = ProtocolParser.ReadBool(stream);
						continue;
					case 32:
						instance.Nolimit = ProtocolParser.ReadBool(stream);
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
		
		internal static PbJoin DeserializeLengthDelimited(Stream stream, PbJoin instance) {
			// The varint prefix gives the byte count, and adding the position just after it yields
			// the absolute end. This requires a stream that reports Position.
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
							instance.Room = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							instance.Minutes = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.Quiet = ProtocolParser.ReadBool(stream);
							continue;
						case 32:
							instance.Nolimit = ProtocolParser.ReadBool(stream);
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
					// Position above limit means a field crossed the declared end.
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}
		
		internal static PbJoin DeserializeLength(Stream stream, int length, PbJoin instance) {
			// Same loop as the length-delimited reader, but the caller supplies the length, so no
			// prefix is read. A length of 0 returns the instance unchanged.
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
							instance.Room = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							instance.Minutes = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 24:
							instance.Quiet = ProtocolParser.ReadBool(stream);
							continue;
						case 32:
							instance.Nolimit = ProtocolParser.ReadBool(stream);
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
		
		internal static byte[] SerializeToBytes(PbJoin instance) {
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// The message is serialized to a separate array first because the varint length must be
		/// written before the body, and the body's size is not known until then.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbJoin instance) {
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}

#pragma warning disable 1591, 0612, 3021

namespace Platforms.Zhangyu.Dalrono.Test {
	/// <summary>
	/// Message with no fields of its own. Its encoded content is skipped on read, and nothing is
	/// emitted on write.
	/// </summary>
	internal class PbAloha {
		internal static PbAloha Deserialize(Stream stream) {
			var instance = new PbAloha();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static PbAloha DeserializeLengthDelimited(Stream stream) {
			var instance = new PbAloha();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static PbAloha DeserializeLength(Stream stream, int length) {
			var instance = new PbAloha();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbAloha Deserialize(byte[] buffer) {
			var instance = new PbAloha();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static PbAloha Deserialize(byte[] buffer, PbAloha instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Each key is decoded and its value skipped, so any payload is accepted and discarded
		/// unless it names field 0. An empty buffer returns the instance at once.
		/// </summary>
		internal static PbAloha Deserialize(Stream stream, PbAloha instance) {
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				switch (key.Field)
				{
					case 0:
						throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		
		internal static PbAloha DeserializeLengthDelimited(Stream stream, PbAloha instance) {
			// With no known fields, this only checks that the skipped fields end exactly at the
			// prefix's limit.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					switch (key.Field)
					{
						case 0:
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					}
					ProtocolParser.SkipKey(stream, key);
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
		
		internal static PbAloha DeserializeLength(Stream stream, int length, PbAloha instance) {
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
					switch (key.Field)
					{
						case 0:
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					}
					ProtocolParser.SkipKey(stream, key);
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
		/// Nothing is written, so SerializeToBytes returns an empty array and
		/// SerializeLengthDelimited emits only the one-byte length 0.
		/// </summary>
		internal static void Serialize(Stream stream, PbAloha instance) {
			var stack = ProtocolParser.Stack.Pop();
			ProtocolParser.Stack.Push(stack);
		}
		
		internal static byte[] SerializeToBytes(PbAloha instance) {
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		internal static void SerializeLengthDelimited(Stream stream, PbAloha instance) {
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}

#pragma warning restore 1591, 0612, 3021
#region Designer generated code

namespace Platforms.Zhangyu.Dalrono.Test
{
	/// <summary>
	/// Holds up to five nested messages at fields 1, 2, 3, 10 and 11. Any combination may be set,
	/// and null ones are left out of the encoding.
	/// </summary>
	internal class PbPacket
	{
		public PbAloha Aloha { get; set; }
		
		public PbAsign Asign { get; set; }
		
		public PbClose Close { get; set; }
		
		public PbBlock Block { get; set; }
		
		public PbData Data { get; set; }
		
		internal static PbPacket Deserialize(Stream stream)
		{
			var instance = new PbPacket();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static PbPacket DeserializeLengthDelimited(Stream stream)
		{
			var instance = new PbPacket();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static PbPacket DeserializeLength(Stream stream, int length)
		{
			var instance = new PbPacket();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbPacket Deserialize(byte[] buffer)
		{
			var instance = new PbPacket();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static PbPacket Deserialize(byte[] buffer, PbPacket instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Each nested field arrives as a length-delimited key followed by the nested message's own
		/// length prefix, which the nested DeserializeLengthDelimited reads. If a field appears
		/// twice, the second occurrence is merged into the object built from the first rather than
		/// replacing it.
		/// </summary>
		internal static PbPacket Deserialize(Stream stream, PbPacket instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Key 10 is field 1 with wire type 2. The other cases follow (field << 3) | 2,
					// so 18 is field 2, 26 is field 3, 82 is field 10 and 90 is field 11.
					case 10:
						if(instance.Aloha == null)
							instance.Aloha = PbAloha.DeserializeLengthDelimited(stream);
						else
							PbAloha.DeserializeLengthDelimited(stream, instance.Aloha);
						continue;
					case 18:
						if(instance.Asign == null)
							instance.Asign = PbAsign.DeserializeLengthDelimited(stream);
						else
							PbAsign.DeserializeLengthDelimited(stream, instance.Asign);
						continue;
					case 26:
						if(instance.Close == null)
							instance.Close = PbClose.DeserializeLengthDelimited(stream);
						else
							PbClose.DeserializeLengthDelimited(stream, instance.Close);
						continue;
					case 82:
						if(instance.Block == null)
							instance.Block = PbBlock.DeserializeLengthDelimited(stream);
						else
							PbBlock.DeserializeLengthDelimited(stream, instance.Block);
						continue;
					case 90:
						if(instance.Data == null)
							instance.Data = PbData.DeserializeLengthDelimited(stream);
						else
							PbData.DeserializeLengthDelimited(stream, instance.Data);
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
		
		internal static PbPacket DeserializeLengthDelimited(Stream stream, PbPacket instance)
		{
			// A nested reader stops at its own limit. If that limit lies beyond this packet's
			// limit, the position goes past it and the next pass throws "Read past max limit".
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
							if(instance.Aloha == null)
								instance.Aloha = PbAloha.DeserializeLengthDelimited(stream);
							else
								PbAloha.DeserializeLengthDelimited(stream, instance.Aloha);
							continue;
						case 18:
							if(instance.Asign == null)
								instance.Asign = PbAsign.DeserializeLengthDelimited(stream);
							else
								PbAsign.DeserializeLengthDelimited(stream, instance.Asign);
							continue;
						case 26:
							if(instance.Close == null)
								instance.Close = PbClose.DeserializeLengthDelimited(stream);
							else
								PbClose.DeserializeLengthDelimited(stream, instance.Close);
							continue;
						case 82:
							if(instance.Block == null)
								instance.Block = PbBlock.DeserializeLengthDelimited(stream);
							else
								PbBlock.DeserializeLengthDelimited(stream, instance.Block);
							continue;
						case 90:
							if(instance.Data == null)
								instance.Data = PbData.DeserializeLengthDelimited(stream);
							else
								PbData.DeserializeLengthDelimited(stream, instance.Data);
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
		
		internal static PbPacket DeserializeLength(Stream stream, int length, PbPacket instance)
		{
			// Same as the length-delimited reader except that the caller passes the length. Nested
			// fields still carry their own prefixes.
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
							if(instance.Aloha == null)
								instance.Aloha = PbAloha.DeserializeLengthDelimited(stream);
							else
								PbAloha.DeserializeLengthDelimited(stream, instance.Aloha);
							continue;
						case 18:
							if(instance.Asign == null)
								instance.Asign = PbAsign.DeserializeLengthDelimited(stream);
							else
								PbAsign.DeserializeLengthDelimited(stream, instance.Asign);
							continue;
						case 26:
							if(instance.Close == null)
								instance.Close = PbClose.DeserializeLengthDelimited(stream);
							else
								PbClose.DeserializeLengthDelimited(stream, instance.Close);
							continue;
						case 82:
							if(instance.Block == null)
								instance.Block = PbBlock.DeserializeLengthDelimited(stream);
							else
								PbBlock.DeserializeLengthDelimited(stream, instance.Block);
							continue;
						case 90:
							if(instance.Data == null)
								instance.Data = PbData.DeserializeLengthDelimited(stream);
							else
								PbData.DeserializeLengthDelimited(stream, instance.Data);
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
		/// A nested message's size must come before its bytes. So each one is first written into
		/// the pooled buffer, its Length is taken as the size, and it is copied to stream after the
		/// varint size. The buffer is emptied with SetLength(0) before each use so its Length
		/// covers only that message. For Asign with Sid 5 and Magic 7 this emits 12 04 08 05 10 07.
		/// </summary>
		internal static void Serialize(Stream stream, PbPacket instance)
		{
			var stack = ProtocolParser.Stack.Pop();
			if(instance.Aloha != null)
			{
				stream.WriteByte(0x0a);
				stack.SetLength(0);
				PbAloha.Serialize(stack, instance.Aloha);
				uint size = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, size);
				stack.WriteTo(stream);
			}
			if(instance.Asign != null)
			{
				stream.WriteByte(0x12);
				stack.SetLength(0);
				PbAsign.Serialize(stack, instance.Asign);
				uint size = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, size);
				stack.WriteTo(stream);
			}
			if(instance.Close != null)
			{
				stream.WriteByte(0x1a);
				stack.SetLength(0);
				PbClose.Serialize(stack, instance.Close);
				uint size = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, size);
				stack.WriteTo(stream);
			}
			if(instance.Block != null)
			{
				stream.WriteByte(0x52);
				stack.SetLength(0);
				PbBlock.Serialize(stack, instance.Block);
				uint size = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, size);
				stack.WriteTo(stream);
			}
			if(instance.Data != null)
			{
				stream.WriteByte(0x5a);
				stack.SetLength(0);
				PbData.Serialize(stack, instance.Data);
				uint size = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, size);
				stack.WriteTo(stream);
			}
			// All five nested writes share the borrowed buffer, so it goes back to the pool only
			// after the last one has been copied out.
			ProtocolParser.Stack.Push(stack);
		}
		
		internal static byte[] SerializeToBytes(PbPacket instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Serializes to a separate array so the outer length prefix can be written ahead of the
		/// packet body.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbPacket instance)
		{
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}

#endregion
