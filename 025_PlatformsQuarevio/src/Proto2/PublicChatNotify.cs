/*
 * Converts one message between objects and protocol buffer wire format, with a nested ChatInfo
 * message as field 4 alongside byte-array and varint fields. Deserialization dispatches on the key
 * byte, hands field 4 to ChatInfo's own length-prefixed reader and skips unknown fields. The
 * variants differ only in how the end of the message is found. Serialize requires Roomid, Uuid and
 * Info, and omits Nick, ToUuid and ToNick when they are null. It borrows a scratch stream from
 * ProtocolParser.Stack to measure the nested message before writing it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Platforms.Quarevio.Proto2 {
	internal class PublicChatNotify {

		internal byte[] Roomid { get; set; }

		internal byte[] Uuid { get; set; }

		internal byte[] Nick { get; set; }

		/// <summary>
		/// Nested message, serialized with its own length prefix under key 34.
		/// </summary>
		internal ChatInfo Info { get; set; }

		internal byte[] ToUuid { get; set; }

		internal byte[] ToNick { get; set; }

		internal uint Privilege { get; set; }

		internal uint Rank { get; set; }

		/// <summary>
		/// Reads up to the end of the stream, so nothing may follow the message.
		/// </summary>
		internal static PublicChatNotify Deserialize(Stream stream) {
		PublicChatNotify instance = new PublicChatNotify();
		Deserialize(stream, instance);
		return instance;
	}

	internal static PublicChatNotify DeserializeLengthDelimited(Stream stream) {
		PublicChatNotify instance = new PublicChatNotify();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	internal static PublicChatNotify DeserializeLength(Stream stream, int length) {
		PublicChatNotify instance = new PublicChatNotify();
		DeserializeLength(stream, length, instance);
		return instance;
	}


	internal static PublicChatNotify Deserialize(byte[] buffer) {
		PublicChatNotify instance = new PublicChatNotify();
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	/// <summary>
	/// Merges into an existing instance, including into its existing Info object.
	/// </summary>
	internal static PublicChatNotify Deserialize(byte[] buffer, PublicChatNotify instance) {
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	internal static PublicChatNotify Deserialize(Stream stream, PublicChatNotify instance) {
		while (true) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1) {
				break;
			}

			// Key bytes are the field number times eight plus the wire type: 34 is field 4 as a
			// length-prefixed nested message, and 56 and 64 are fields 7 and 8 as varints.
			switch (keyByte) {
				case 10:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 instance.Nick = ProtocolParser.ReadBytes(stream);
					continue;
				case 34:
					 // A repeated field 4 merges into the current Info instead of replacing it,
					 // while byte and number fields simply take the latest value.
					 if (instance.Info == null)
						instance.Info = ChatInfo.DeserializeLengthDelimited(stream);
					else
						ChatInfo.DeserializeLengthDelimited(stream, instance.Info);
					continue;
				case 42:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 50:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 56:
					 instance.Privilege = ProtocolParser.ReadUInt32(stream);
					continue;
				case 64:
					 instance.Rank = ProtocolParser.ReadUInt32(stream);
					continue;
				// Multi-byte or unknown keys are completed by ReadKey; field 0 is rejected and
				// other fields are skipped.
				default:
					Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
					switch (key.Field) {
						case 0:
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						default:
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
			}
		}

		return instance;
	}

	internal static PublicChatNotify DeserializeLengthDelimited(Stream stream, PublicChatNotify instance) {
		// The body ends at the prefix value plus the position just after the prefix; for a prefix
		// of 30 read at position 0, that is 31.
		long length = ProtocolParser.ReadUInt32(stream);
		length += stream.Position;
		while (stream.Position < length) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 instance.Nick = ProtocolParser.ReadBytes(stream);
					continue;
				case 34:
					 if (instance.Info == null)
						instance.Info = ChatInfo.DeserializeLengthDelimited(stream);
					else
						ChatInfo.DeserializeLengthDelimited(stream, instance.Info);
					continue;
				case 42:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 50:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 56:
					 instance.Privilege = ProtocolParser.ReadUInt32(stream);
					continue;
				case 64:
					 instance.Rank = ProtocolParser.ReadUInt32(stream);
					continue;
				default:
					Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
					switch (key.Field) {
						case 0:
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						default:
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
			}
		}
		// A field that ran past the body end is reported instead of accepted.
		if (stream.Position != length)
			throw new ProtocolBufferException("Read past max limit");

		return instance;
	}

	internal static PublicChatNotify DeserializeLength(Stream stream, int length, PublicChatNotify instance) {
		// No prefix is read here; the caller's length sets the limit, while the nested Info still
		// carries its own prefix.
		long limit = stream.Position + length;
		while (stream.Position < limit) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 instance.Nick = ProtocolParser.ReadBytes(stream);
					continue;
				case 34:
					 if (instance.Info == null)
						instance.Info = ChatInfo.DeserializeLengthDelimited(stream);
					else
						ChatInfo.DeserializeLengthDelimited(stream, instance.Info);
					continue;
				case 42:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 50:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 56:
					 instance.Privilege = ProtocolParser.ReadUInt32(stream);
					continue;
				case 64:
					 instance.Rank = ProtocolParser.ReadUInt32(stream);
					continue;
				default:
					Key key = ProtocolParser.ReadKey((byte) keyByte, stream);
					switch (key.Field) {
						case 0:
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						default:
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
			}
		}
		if (stream.Position != limit)
			throw new ProtocolBufferException("Read past max limit");

		return instance;
	}


	/// <summary>
	/// Fields are written in order 1 to 8, with optional fields left out when null. A required
	/// field that is null throws after the earlier fields were written.
	/// </summary>
	internal static void Serialize(Stream stream, PublicChatNotify instance) {
		var ms = ProtocolParser.Stack.Pop();
		if(instance.Roomid == null)
			throw new ProtocolBufferException("Roomid is required by the proto specification.");
		stream.WriteByte(10);
		ProtocolParser.WriteBytes(stream, instance.Roomid);
		if(instance.Uuid == null)
			throw new ProtocolBufferException("Uuid is required by the proto specification.");
		stream.WriteByte(18);
		ProtocolParser.WriteBytes(stream, instance.Uuid);
		if (instance.Nick != null) {
			stream.WriteByte(26);
			ProtocolParser.WriteBytes(stream, instance.Nick);
		}
		if(instance.Info == null)
			throw new ProtocolBufferException("Info is required by the proto specification.");

		stream.WriteByte(34);
		// The scratch stream is cleared, filled with ChatInfo and measured, because the size
		// prefix must be written before the nested bytes. For example, a 12-byte ChatInfo becomes
		// key 34, then varint 12, then those 12 bytes.
		ms.SetLength(0);
		ChatInfo.Serialize(ms, instance.Info);
		uint InfoSize = (uint) ms.Length;
		ProtocolParser.WriteUInt32(stream, InfoSize);
		ms.WriteTo(stream);
		if (instance.ToUuid != null) {
			stream.WriteByte(42);
			ProtocolParser.WriteBytes(stream, instance.ToUuid);
		}
		if (instance.ToNick != null) {
			stream.WriteByte(50);
			ProtocolParser.WriteBytes(stream, instance.ToNick);
		}

		// Privilege and Rank are always written, even when zero.
		stream.WriteByte(56);
		ProtocolParser.WriteUInt32(stream, instance.Privilege);

		stream.WriteByte(64);
		ProtocolParser.WriteUInt32(stream, instance.Rank);

		// Returns the borrowed scratch stream to ProtocolParser.Stack for the next serializer.
		ProtocolParser.Stack.Push(ms);
	}

	internal static byte[] SerializeToBytes(PublicChatNotify instance) {
		using (MemoryStream stream = new MemoryStream()) {
            Serialize(stream, instance);
        	return stream.ToArray();
		}
	}

	/// <summary>
	/// Builds the full body first, so the varint length can be written before it.
	/// </summary>
	internal static void SerializeLengthDelimited(Stream stream, PublicChatNotify instance) {
		byte[] bytes = SerializeToBytes(instance);
		ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
		stream.Write(bytes, 0, bytes.Length);
	}

		public PublicChatNotify() {
		}
	}
}
