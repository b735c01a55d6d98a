/*
 * Converts one message of nine fields between objects and protocol buffer wire format: seven
 * fields are raw byte arrays and two are unsigned varints. The three Deserialize variants differ
 * only in where a message ends: at the end of the stream, at the end of a body sized by a varint
 * length prefix read first, or after a length the caller passes in. Each variant dispatches on the
 * key byte, stores known fields into the instance and skips unknown ones. Serialize writes all
 * nine fields in field-number order. SerializeLengthDelimited prefixes that output with its byte
 * count, so DeserializeLengthDelimited can read it back from a stream that holds more data.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Platforms.Quarevio.Proto2 {
	/// <summary>
	/// Byte-array fields hold the bytes exactly as read; nothing here converts them to text.
	/// </summary>
	internal class GiftNotyInfo {

		internal byte[] Roomid { get; set; }

		internal byte[] GiftId { get; set; }

		internal uint GiftCnt { get; set; }

		internal byte[] FromUuid { get; set; }

		internal byte[] FromNick { get; set; }

		internal byte[] ToUuid { get; set; }

		internal byte[] ToNick { get; set; }

		internal uint Consume { get; set; }

		internal byte[] Sessid { get; set; }

		/// <summary>
		/// Reads until the stream ends, so the message must be the last thing in the stream; use a
		/// length variant when more data follows.
		/// </summary>
		internal static GiftNotyInfo Deserialize(Stream stream) {
		GiftNotyInfo instance = new GiftNotyInfo();
		Deserialize(stream, instance);
		return instance;
	}

	internal static GiftNotyInfo DeserializeLengthDelimited(Stream stream) {
		GiftNotyInfo instance = new GiftNotyInfo();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	internal static GiftNotyInfo DeserializeLength(Stream stream, int length) {
		GiftNotyInfo instance = new GiftNotyInfo();
		DeserializeLength(stream, length, instance);
		return instance;
	}


	internal static GiftNotyInfo Deserialize(byte[] buffer) {
		GiftNotyInfo instance = new GiftNotyInfo();
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	/// <summary>
	/// Fills the given instance; fields absent from the buffer keep whatever value the instance
	/// already had.
	/// </summary>
	internal static GiftNotyInfo Deserialize(byte[] buffer, GiftNotyInfo instance) {
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	internal static GiftNotyInfo Deserialize(Stream stream, GiftNotyInfo instance) {
		while (true) {
			// In this variant, running out of bytes between fields ends the message normally.
			int keyByte = stream.ReadByte();
			if (keyByte == -1) {
				break;
			}

			// A key byte is the field number times eight plus the wire type. So 10 is field 1 with
			// type 2 (length-prefixed bytes), and 24 is field 3 with type 0 (varint). If a field
			// appears twice, the later value overwrites the earlier one.
			switch (keyByte) {
				case 10:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.GiftId = ProtocolParser.ReadBytes(stream);
					continue;
				case 24:
					 instance.GiftCnt = ProtocolParser.ReadUInt32(stream);
					continue;
				case 34:
					 instance.FromUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 42:
					 instance.FromNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 50:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 58:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 64:
					 instance.Consume = ProtocolParser.ReadUInt32(stream);
					continue;
				case 74:
					 instance.Sessid = ProtocolParser.ReadBytes(stream);
					continue;
				// Keys not matched above, including keys longer than one byte, are finished by
				// ReadKey. Field 0 is never valid and stops parsing, while any other unknown field
				// is skipped by its wire type.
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

	internal static GiftNotyInfo DeserializeLengthDelimited(Stream stream, GiftNotyInfo instance) {
		// The prefix gives the body size, and the end position is taken after reading it: a prefix
		// of 20 read at position 0 leaves Position at 1, so the body ends at 21. The stream must
		// support Position.
		long length = ProtocolParser.ReadUInt32(stream);
		length += stream.Position;
		while (stream.Position < length) {
			int keyByte = stream.ReadByte();
			// Unlike the unprefixed variant, running out of bytes before the end position is an
			// error.
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.GiftId = ProtocolParser.ReadBytes(stream);
					continue;
				case 24:
					 instance.GiftCnt = ProtocolParser.ReadUInt32(stream);
					continue;
				case 34:
					 instance.FromUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 42:
					 instance.FromNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 50:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 58:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 64:
					 instance.Consume = ProtocolParser.ReadUInt32(stream);
					continue;
				case 74:
					 instance.Sessid = ProtocolParser.ReadBytes(stream);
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
		// A field whose bytes run beyond the end position leaves Position past it, which is
		// reported here rather than accepted.
		if (stream.Position != length)
			throw new ProtocolBufferException("Read past max limit");

		return instance;
	}

	internal static GiftNotyInfo DeserializeLength(Stream stream, int length, GiftNotyInfo instance) {
		// Same as the prefixed variant, but the caller supplies the body length and no prefix is
		// read.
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
					 instance.GiftId = ProtocolParser.ReadBytes(stream);
					continue;
				case 24:
					 instance.GiftCnt = ProtocolParser.ReadUInt32(stream);
					continue;
				case 34:
					 instance.FromUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 42:
					 instance.FromNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 50:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 58:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 64:
					 instance.Consume = ProtocolParser.ReadUInt32(stream);
					continue;
				case 74:
					 instance.Sessid = ProtocolParser.ReadBytes(stream);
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
	/// A null byte-array field throws, but only after the earlier fields are already in the stream,
	/// so the target may hold a partial message.
	/// </summary>
	internal static void Serialize(Stream stream, GiftNotyInfo instance) {
		var ms = ProtocolParser.Stack.Pop();
		if(instance.Roomid == null)
			throw new ProtocolBufferException("Roomid is required by the proto specification.");
		stream.WriteByte(10);
		ProtocolParser.WriteBytes(stream, instance.Roomid);
		if(instance.GiftId == null)
			throw new ProtocolBufferException("GiftId is required by the proto specification.");
		stream.WriteByte(18);
		ProtocolParser.WriteBytes(stream, instance.GiftId);

		// The two uint fields are always written, even when zero, because there is no null to test
		// for.
		stream.WriteByte(24);
		ProtocolParser.WriteUInt32(stream, instance.GiftCnt);
		if(instance.FromUuid == null)
			throw new ProtocolBufferException("FromUuid is required by the proto specification.");
		stream.WriteByte(34);
		ProtocolParser.WriteBytes(stream, instance.FromUuid);
		if(instance.FromNick == null)
			throw new ProtocolBufferException("FromNick is required by the proto specification.");
		stream.WriteByte(42);
		ProtocolParser.WriteBytes(stream, instance.FromNick);
		if(instance.ToUuid == null)
			throw new ProtocolBufferException("ToUuid is required by the proto specification.");
		stream.WriteByte(50);
		ProtocolParser.WriteBytes(stream, instance.ToUuid);
		if(instance.ToNick == null)
			throw new ProtocolBufferException("ToNick is required by the proto specification.");
		stream.WriteByte(58);
		ProtocolParser.WriteBytes(stream, instance.ToNick);

		stream.WriteByte(64);
		ProtocolParser.WriteUInt32(stream, instance.Consume);
		if(instance.Sessid == null)
			throw new ProtocolBufferException("Sessid is required by the proto specification.");
		stream.WriteByte(74);
		ProtocolParser.WriteBytes(stream, instance.Sessid);

		ProtocolParser.Stack.Push(ms);
	}

	/// <summary>
	/// Writes into a fresh MemoryStream and returns its contents, so a failure leaves no partial
	/// bytes with the caller.
	/// </summary>
	internal static byte[] SerializeToBytes(GiftNotyInfo instance) {
		using (MemoryStream stream = new MemoryStream()) {
            Serialize(stream, instance);
        	return stream.ToArray();
		}
	}

	/// <summary>
	/// Serializes to a byte array first, so its length is known before the varint prefix is
	/// written.
	/// </summary>
	internal static void SerializeLengthDelimited(Stream stream, GiftNotyInfo instance) {
		byte[] bytes = SerializeToBytes(instance);
		ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
		stream.Write(bytes, 0, bytes.Length);
	}

		public GiftNotyInfo() {
		}
	}
}
