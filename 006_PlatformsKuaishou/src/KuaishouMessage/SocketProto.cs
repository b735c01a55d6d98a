/*
 * Reads and writes six protocol-buffer messages by hand, each as a class that holds its fields
 * plus static methods mapping them to and from the wire format through ProtocolParser. Each class
 * has three ways to read from a stream: read until the stream ends, read a varint length prefix
 * and stop there, or stop after a byte count the caller gives. The byte-array overloads wrap the
 * buffer in a MemoryStream and use the first way. Each read loop switches on the first key byte,
 * fills a known field when that byte matches the field's exact tag, and otherwise decodes the full
 * key and skips the field. Writing runs the other way: Serialize emits tags and values,
 * SerializeToBytes collects them in a MemoryStream, and SerializeLengthDelimited puts the array's
 * length in front of it.
 */
namespace Platforms.Kuaishou.KuaishouMessage
	{
	/// <summary>
	/// Message with a single varint field, number 1. A new instance has MaxDelayMillis 0, and it
	/// keeps that value when the field is absent on the wire.
	/// </summary>
	public class SCWebBetChanged
		{
		public ulong MaxDelayMillis { get; set; }
		/// <summary>
		/// Reads to the end of the stream, so the stream must hold exactly one message; any bytes
		/// after it would be parsed as more fields of this same message.
		/// </summary>
		public static SCWebBetChanged Deserialize(System.IO.Stream stream)
			{
			SCWebBetChanged instance = new SCWebBetChanged();
			Deserialize(stream, instance);
			return instance;
			}

		/// <summary>
		/// Expects a varint byte count in front of the message, as SerializeLengthDelimited writes
		/// it, so several messages can sit back to back in one stream.
		/// </summary>
		public static SCWebBetChanged DeserializeLengthDelimited(System.IO.Stream stream)
			{
			SCWebBetChanged instance = new SCWebBetChanged();
			DeserializeLengthDelimited(stream, instance);
			return instance;
			}

		/// <summary>
		/// For when the byte count comes from outside the stream; a length of 0 returns an instance
		/// with every field at its default.
		/// </summary>
		public static SCWebBetChanged DeserializeLength(System.IO.Stream stream, int length)
			{
			SCWebBetChanged instance = new SCWebBetChanged();
			DeserializeLength(stream, length, instance);
			return instance;
			}

		/// <summary>
		/// A null buffer reaches the MemoryStream constructor, which throws ArgumentNullException.
		/// </summary>
		public static SCWebBetChanged Deserialize(byte[] buffer)
			{
			SCWebBetChanged instance = new SCWebBetChanged();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		/// <summary>
		/// Merges into an existing instance: fields present in the buffer overwrite its values, and
		/// fields that are absent keep what the instance already held.
		/// </summary>
		public static SCWebBetChanged Deserialize(byte[] buffer, SCWebBetChanged instance)
			{
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCWebBetChanged Deserialize(System.IO.Stream stream, SCWebBetChanged instance)
			{
			// No byte limit here: the loop ends only when ReadByte reports end of stream, so a
			// stream that ends between two fields is not an error.
			while(true)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				// Byte 8 is the one-byte key for field 1 with wire type 0 (varint): (1 << 3) | 0.
				// Only that exact byte takes this path; field 1 sent with another wire type, or
				// any other field, goes to default and is skipped.
				switch(keyByte)
					{
					case 8:
						instance.MaxDelayMillis = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						// ReadKey gets the byte already consumed so it can finish decoding a key
						// longer than one byte; the decoded key then tells SkipKey how much to
						// skip.
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							// Field number 0 is not valid in protocol buffers, so it points to a
							// misaligned or corrupt stream rather than an unknown field.
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						// Unknown fields are skipped so that messages carrying fields this class
						// does not know still parse.
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			return instance;
			}

		public static SCWebBetChanged DeserializeLengthDelimited(System.IO.Stream stream, SCWebBetChanged instance)
			{
			// The prefix is read as a 32-bit varint and widened to long before Position is added.
			// The sum is an absolute end offset, so the stream must support Position, as a
			// MemoryStream does.
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			// Stops once Position reaches the end offset; inside those bounds, running out of
			// bytes throws instead of ending the message.
			while(stream.Position < length)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.MaxDelayMillis = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			// A value that straddles the end offset leaves Position past it, and this check
			// rejects that. Example: for bytes 03 08 AC 02 the prefix leaves Position at 1, so the
			// end is 4; reading 08 AC 02 stops exactly at 4 and MaxDelayMillis becomes 300.
			if(stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static SCWebBetChanged DeserializeLength(System.IO.Stream stream, int length, SCWebBetChanged instance)
			{
			// limit is absolute. A negative length puts it before Position, so the loop is skipped
			// and the check below throws.
			long limit = stream.Position + length;
			while(stream.Position < limit)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.MaxDelayMillis = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static void Serialize(System.IO.Stream stream, SCWebBetChanged instance)
			{
			var msStack = ProtocolParser.Stack.Pop();
			            // Field 1 is always written, even when it is 0, so the output is never
			            // empty: MaxDelayMillis 0 gives 08 00, and 300 gives 08 AC 02.
			            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.MaxDelayMillis);
			ProtocolParser.Stack.Push(msStack);
			}

		/// <summary>
		/// Returns exactly the encoded bytes with no length prefix; ToArray copies the MemoryStream
		/// contents before the stream is disposed.
		/// </summary>
		public static byte[] SerializeToBytes(SCWebBetChanged instance)
			{
			using(var ms = new System.IO.MemoryStream())
				{
				Serialize(ms, instance);
				return ms.ToArray();
				}
			}

		/// <summary>
		/// Serializes once into a temporary array to learn its size, then writes the size as a
		/// varint followed by the bytes. For MaxDelayMillis 300 the stream receives 03 08 AC 02.
		/// </summary>
		public static void SerializeLengthDelimited(System.IO.Stream stream, SCWebBetChanged instance)
			{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
			}
		}

	/// <summary>
	/// Same wire layout as SCWebBetChanged, a single varint field 1, so the bytes alone do not tell
	/// the two types apart; the caller must know which type to parse.
	/// </summary>
	public class SCWebBetClosed
		{
		public ulong MaxDelayMillis { get; set; }
		public static SCWebBetClosed Deserialize(System.IO.Stream stream)
			{
			SCWebBetClosed instance = new SCWebBetClosed();
			Deserialize(stream, instance);
			return instance;
			}

		public static SCWebBetClosed DeserializeLengthDelimited(System.IO.Stream stream)
			{
			SCWebBetClosed instance = new SCWebBetClosed();
			DeserializeLengthDelimited(stream, instance);
			return instance;
			}

		public static SCWebBetClosed DeserializeLength(System.IO.Stream stream, int length)
			{
			SCWebBetClosed instance = new SCWebBetClosed();
			DeserializeLength(stream, length, instance);
			return instance;
			}

		public static SCWebBetClosed Deserialize(byte[] buffer)
			{
			SCWebBetClosed instance = new SCWebBetClosed();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCWebBetClosed Deserialize(byte[] buffer, SCWebBetClosed instance)
			{
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCWebBetClosed Deserialize(System.IO.Stream stream, SCWebBetClosed instance)
			{
			// When field 1 appears more than once, each occurrence overwrites the last, so the
			// final value wins.
			while(true)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
					{
					case 8:
						instance.MaxDelayMillis = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			return instance;
			}

		public static SCWebBetClosed DeserializeLengthDelimited(System.IO.Stream stream, SCWebBetClosed instance)
			{
			// The end offset counts from just after the prefix, so a prefix of 0 yields an
			// instance with MaxDelayMillis left at 0.
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while(stream.Position < length)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.MaxDelayMillis = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static SCWebBetClosed DeserializeLength(System.IO.Stream stream, int length, SCWebBetClosed instance)
			{
			// When the stream ends before limit, the loop throws EndOfStreamException instead of
			// returning a partial message.
			long limit = stream.Position + length;
			while(stream.Position < limit)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.MaxDelayMillis = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static void Serialize(System.IO.Stream stream, SCWebBetClosed instance)
			{
			var msStack = ProtocolParser.Stack.Pop();
			            // Produces the same bytes as SCWebBetChanged.Serialize for an equal value.
			            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.MaxDelayMillis);
			ProtocolParser.Stack.Push(msStack);
			}

		public static byte[] SerializeToBytes(SCWebBetClosed instance)
			{
			using(var ms = new System.IO.MemoryStream())
				{
				Serialize(ms, instance);
				return ms.ToArray();
				}
			}

		public static void SerializeLengthDelimited(System.IO.Stream stream, SCWebBetClosed instance)
			{
			// Pairs with DeserializeLengthDelimited, which reads the varint prefix this writes.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
			}
		}

	/// <summary>
	/// Envelope message: PayloadType is field 1 and CompressionType is field 2, both varints, and
	/// Payload is field 3, a length-prefixed byte array.
	/// </summary>
	public class SocketMessage
		{
		public PayloadType PayloadType { get; set; }
		public CompressionType CompressionType { get; set; }
		public byte[] Payload { get; set; }
		public static SocketMessage Deserialize(System.IO.Stream stream)
			{
			SocketMessage instance = new SocketMessage();
			Deserialize(stream, instance);
			return instance;
			}

		public static SocketMessage DeserializeLengthDelimited(System.IO.Stream stream)
			{
			SocketMessage instance = new SocketMessage();
			DeserializeLengthDelimited(stream, instance);
			return instance;
			}

		public static SocketMessage DeserializeLength(System.IO.Stream stream, int length)
			{
			SocketMessage instance = new SocketMessage();
			DeserializeLength(stream, length, instance);
			return instance;
			}

		public static SocketMessage Deserialize(byte[] buffer)
			{
			SocketMessage instance = new SocketMessage();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SocketMessage Deserialize(byte[] buffer, SocketMessage instance)
			{
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SocketMessage Deserialize(System.IO.Stream stream, SocketMessage instance)
			{
			// CompressionType is reset first, so a message without field 2 reads as UNKNOWN even
			// when an existing instance is reused. PayloadType and Payload get no such reset and
			// keep their earlier values if they are absent.
			instance.CompressionType = CompressionType.UNKNOWN;
			while(true)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
					{
					case 8:
						// The varint is cast straight to the enum, and C# does not check enum
						// casts, so a number with no named member still becomes a PayloadType
						// value rather than failing.
						instance.PayloadType = (PayloadType) ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.CompressionType = (CompressionType) ProtocolParser.ReadUInt64(stream);
						break;
					// 26 is (3 << 3) | 2: field 3 with wire type 2, a varint length followed by
					// that many bytes.
					case 26:
						// Payload stays null if field 3 never arrives; reading does not enforce
						// the presence that Serialize requires.
						instance.Payload = ProtocolParser.ReadBytes(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			return instance;
			}

		public static SocketMessage DeserializeLengthDelimited(System.IO.Stream stream, SocketMessage instance)
			{
			instance.CompressionType = CompressionType.UNKNOWN;
			// The reset above happens before the prefix is read, so it applies even when the
			// prefix is 0 and no field follows.
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while(stream.Position < length)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.PayloadType = (PayloadType) ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.CompressionType = (CompressionType) ProtocolParser.ReadUInt64(stream);
						break;
					case 26:
						instance.Payload = ProtocolParser.ReadBytes(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			// Payload carries its own inner length, so a payload whose length runs past the outer
			// end offset is caught here.
			if(stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static SocketMessage DeserializeLength(System.IO.Stream stream, int length, SocketMessage instance)
			{
			instance.CompressionType = CompressionType.UNKNOWN;
			// Reading Payload inside this loop can move Position well past limit in a single step;
			// the check after the loop catches that.
			long limit = stream.Position + length;
			while(stream.Position < limit)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.PayloadType = (PayloadType) ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.CompressionType = (CompressionType) ProtocolParser.ReadUInt64(stream);
						break;
					case 26:
						instance.Payload = ProtocolParser.ReadBytes(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static void Serialize(System.IO.Stream stream, SocketMessage instance)
			{
			var msStack = ProtocolParser.Stack.Pop();
			            // Enums are widened to ulong and written as varints, and both fields are
			            // written even when their value is 0.
			            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong) instance.PayloadType);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong) instance.CompressionType);
            // Payload is the only field that is checked, and by the time it throws, fields 1 and 2
            // are already in the stream. An empty array is accepted.
            if(instance.Payload == null)
				throw new ProtocolBufferException("Payload is required by the proto specification.");
			stream.WriteByte(26);
			// WriteBytes writes the array length as a varint and then the bytes, so an empty
			// Payload encodes as 1A 00.
			ProtocolParser.WriteBytes(stream, instance.Payload);
			ProtocolParser.Stack.Push(msStack);
			}

		public static byte[] SerializeToBytes(SocketMessage instance)
			{
			using(var ms = new System.IO.MemoryStream())
				{
				// If Payload is null, the exception from Serialize propagates and no array is
				// returned.
				Serialize(ms, instance);
				return ms.ToArray();
				}
			}

		public static void SerializeLengthDelimited(System.IO.Stream stream, SocketMessage instance)
			{
			// The prefix counts the whole envelope, including Payload's own inner length prefix.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
			}
		}

	/// <summary>
	/// Single-field message: Timestamp is field 1, read and written as a 64-bit varint.
	/// </summary>
	public class CSHeartbeat
		{
		public ulong Timestamp { get; set; }
		public static CSHeartbeat Deserialize(System.IO.Stream stream)
			{
			CSHeartbeat instance = new CSHeartbeat();
			Deserialize(stream, instance);
			return instance;
			}

		public static CSHeartbeat DeserializeLengthDelimited(System.IO.Stream stream)
			{
			CSHeartbeat instance = new CSHeartbeat();
			DeserializeLengthDelimited(stream, instance);
			return instance;
			}

		public static CSHeartbeat DeserializeLength(System.IO.Stream stream, int length)
			{
			CSHeartbeat instance = new CSHeartbeat();
			DeserializeLength(stream, length, instance);
			return instance;
			}

		public static CSHeartbeat Deserialize(byte[] buffer)
			{
			CSHeartbeat instance = new CSHeartbeat();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static CSHeartbeat Deserialize(byte[] buffer, CSHeartbeat instance)
			{
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static CSHeartbeat Deserialize(System.IO.Stream stream, CSHeartbeat instance)
			{
			// A stream with no bytes leaves Timestamp at 0 and returns at once.
			while(true)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
					{
					case 8:
						instance.Timestamp = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			return instance;
			}

		public static CSHeartbeat DeserializeLengthDelimited(System.IO.Stream stream, CSHeartbeat instance)
			{
			// Like the other messages, this needs a stream with a Position, so it does not work on
			// a stream that cannot seek.
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while(stream.Position < length)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.Timestamp = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static CSHeartbeat DeserializeLength(System.IO.Stream stream, int length, CSHeartbeat instance)
			{
			long limit = stream.Position + length;
			while(stream.Position < limit)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.Timestamp = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static void Serialize(System.IO.Stream stream, CSHeartbeat instance)
			{
			var msStack = ProtocolParser.Stack.Pop();
			            // Timestamp is always written; larger values take more bytes, up to ten
			            // for values near the top of the ulong range.
			            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.Timestamp);
			ProtocolParser.Stack.Push(msStack);
			}

		public static byte[] SerializeToBytes(CSHeartbeat instance)
			{
			using(var ms = new System.IO.MemoryStream())
				{
				Serialize(ms, instance);
				return ms.ToArray();
				}
			}

		public static void SerializeLengthDelimited(System.IO.Stream stream, CSHeartbeat instance)
			{
			// For Timestamp 1 this writes 02 08 01: a length of 2, then the key and the value.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
			}
		}

	/// <summary>
	/// Two varint fields: Timestamp is field 1 and ClientTimestamp is field 2. They may arrive in
	/// either order, because each key byte is dispatched on its own.
	/// </summary>
	public class SCHeartbeatAck
		{
		public ulong Timestamp { get; set; }
		public ulong ClientTimestamp { get; set; }
		public static SCHeartbeatAck Deserialize(System.IO.Stream stream)
			{
			SCHeartbeatAck instance = new SCHeartbeatAck();
			Deserialize(stream, instance);
			return instance;
			}

		public static SCHeartbeatAck DeserializeLengthDelimited(System.IO.Stream stream)
			{
			SCHeartbeatAck instance = new SCHeartbeatAck();
			DeserializeLengthDelimited(stream, instance);
			return instance;
			}

		public static SCHeartbeatAck DeserializeLength(System.IO.Stream stream, int length)
			{
			SCHeartbeatAck instance = new SCHeartbeatAck();
			DeserializeLength(stream, length, instance);
			return instance;
			}

		public static SCHeartbeatAck Deserialize(byte[] buffer)
			{
			SCHeartbeatAck instance = new SCHeartbeatAck();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCHeartbeatAck Deserialize(byte[] buffer, SCHeartbeatAck instance)
			{
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCHeartbeatAck Deserialize(System.IO.Stream stream, SCHeartbeatAck instance)
			{
			while(true)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
					{
					case 8:
						instance.Timestamp = ProtocolParser.ReadUInt64(stream);
						break;
					// 16 is (2 << 3) | 0: field 2 as a varint.
					case 16:
						instance.ClientTimestamp = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			return instance;
			}

		public static SCHeartbeatAck DeserializeLengthDelimited(System.IO.Stream stream, SCHeartbeatAck instance)
			{
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while(stream.Position < length)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.Timestamp = ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.ClientTimestamp = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static SCHeartbeatAck DeserializeLength(System.IO.Stream stream, int length, SCHeartbeatAck instance)
			{
			// A missing field 2 inside the bounds leaves ClientTimestamp at whatever the instance
			// held, which is 0 for a new one.
			long limit = stream.Position + length;
			while(stream.Position < limit)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.Timestamp = ProtocolParser.ReadUInt64(stream);
						break;
					case 16:
						instance.ClientTimestamp = ProtocolParser.ReadUInt64(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static void Serialize(System.IO.Stream stream, SCHeartbeatAck instance)
			{
			var msStack = ProtocolParser.Stack.Pop();
			            // Writes field 1 then field 2, both always; Timestamp 5 and
			            // ClientTimestamp 7 encode as 08 05 10 07.
			            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.Timestamp);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, instance.ClientTimestamp);
			ProtocolParser.Stack.Push(msStack);
			}

		public static byte[] SerializeToBytes(SCHeartbeatAck instance)
			{
			using(var ms = new System.IO.MemoryStream())
				{
				Serialize(ms, instance);
				return ms.ToArray();
				}
			}

		public static void SerializeLengthDelimited(System.IO.Stream stream, SCHeartbeatAck instance)
			{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
			}
		}

	/// <summary>
	/// Code is field 1 and SubCode is field 3, both varints read as 32-bit values; Msg is field 2,
	/// a length-prefixed string.
	/// </summary>
	public class SCError
		{
		public uint Code { get; set; }
		public string Msg { get; set; }
		public uint SubCode { get; set; }
		public static SCError Deserialize(System.IO.Stream stream)
			{
			SCError instance = new SCError();
			Deserialize(stream, instance);
			return instance;
			}

		public static SCError DeserializeLengthDelimited(System.IO.Stream stream)
			{
			SCError instance = new SCError();
			DeserializeLengthDelimited(stream, instance);
			return instance;
			}

		public static SCError DeserializeLength(System.IO.Stream stream, int length)
			{
			SCError instance = new SCError();
			DeserializeLength(stream, length, instance);
			return instance;
			}

		public static SCError Deserialize(byte[] buffer)
			{
			SCError instance = new SCError();
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCError Deserialize(byte[] buffer, SCError instance)
			{
			using(var ms = new System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
			}

		public static SCError Deserialize(System.IO.Stream stream, SCError instance)
			{
			while(true)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
					{
					case 8:
						// Code is read with ReadUInt32, unlike the 64-bit timestamp fields in the
						// other messages.
						instance.Code = ProtocolParser.ReadUInt32(stream);
						break;
					// 18 is (2 << 3) | 2: field 2 with wire type 2. Msg stays null when this field
					// is absent, and Serialize then leaves it out.
					case 18:
						instance.Msg = ProtocolParser.ReadString(stream);
						break;
					// 24 is (3 << 3) | 0: field 3 as a varint.
					case 24:
						instance.SubCode = ProtocolParser.ReadUInt32(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			return instance;
			}

		public static SCError DeserializeLengthDelimited(System.IO.Stream stream, SCError instance)
			{
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while(stream.Position < length)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.Code = ProtocolParser.ReadUInt32(stream);
						break;
					case 18:
						instance.Msg = ProtocolParser.ReadString(stream);
						break;
					case 24:
						instance.SubCode = ProtocolParser.ReadUInt32(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static SCError DeserializeLength(System.IO.Stream stream, int length, SCError instance)
			{
			long limit = stream.Position + length;
			while(stream.Position < limit)
				{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
					{
					case 8:
						instance.Code = ProtocolParser.ReadUInt32(stream);
						break;
					case 18:
						instance.Msg = ProtocolParser.ReadString(stream);
						break;
					case 24:
						instance.SubCode = ProtocolParser.ReadUInt32(stream);
						break;
					default:
						Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
						switch(key.Field)
							{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
						ProtocolParser.SkipKey(stream, key);
						break;
					}
				}
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
			}

		public static void Serialize(System.IO.Stream stream, SCError instance)
			{
			var msStack = ProtocolParser.Stack.Pop();
			            stream.WriteByte(8);
            ProtocolParser.WriteUInt32(stream, instance.Code);
            // Msg is optional on the wire: null leaves out field 2 entirely, while an empty string
            // still writes 12 00.
            if(instance.Msg != null)
				{
				stream.WriteByte(18);
				// Encoded as UTF-8, so the length written is the byte count, not the character
				// count; "é" is one char but two bytes.
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Msg));
				}
			// SubCode is written after Msg, so the fields go out in field-number order 1, 2, 3.
			stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.SubCode);
			ProtocolParser.Stack.Push(msStack);
			}

		public static byte[] SerializeToBytes(SCError instance)
			{
			using(var ms = new System.IO.MemoryStream())
				{
				Serialize(ms, instance);
				return ms.ToArray();
				}
			}

		public static void SerializeLengthDelimited(System.IO.Stream stream, SCError instance)
			{
			// The prefix counts the UTF-8 bytes of Msg inside data, not its characters.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
			}
		}
	}
