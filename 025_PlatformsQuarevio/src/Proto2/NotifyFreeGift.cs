/*
 * Converts one message of seven fields between objects and protocol buffer wire format: the first
 * five are raw byte arrays and the last two are unsigned varints. Depending on the variant,
 * reading stops at the end of the stream, at the end of a body sized by a varint length prefix, or
 * after a length the caller passes. In every variant, known key bytes fill properties and unknown
 * fields are skipped. Serialize writes the fields in field-number order and refuses a null byte
 * array. SerializeLengthDelimited adds the size prefix that DeserializeLengthDelimited expects.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Platforms.Quarevio.Proto2 {
	internal class NotifyFreeGift {

		internal byte[] FromUuid { get; set; }

		internal byte[] FromNick { get; set; }

		internal byte[] ToUuid { get; set; }

		internal byte[] ToNick { get; set; }

		internal byte[] Roomid { get; set; }

		/// <summary>
		/// Unlike the byte-array gift id in GiftNotyInfo, this one is a varint number under key 48.
		/// </summary>
		internal uint GiftId { get; set; }

		internal uint GiftCnt { get; set; }

		/// <summary>
		/// Consumes everything to the end of the stream, so it suits a buffer that holds only this
		/// message.
		/// </summary>
		internal static NotifyFreeGift Deserialize(Stream stream) {
		NotifyFreeGift instance = new NotifyFreeGift();
		Deserialize(stream, instance);
		return instance;
	}

	internal static NotifyFreeGift DeserializeLengthDelimited(Stream stream) {
		NotifyFreeGift instance = new NotifyFreeGift();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	internal static NotifyFreeGift DeserializeLength(Stream stream, int length) {
		NotifyFreeGift instance = new NotifyFreeGift();
		DeserializeLength(stream, length, instance);
		return instance;
	}


	internal static NotifyFreeGift Deserialize(byte[] buffer) {
		NotifyFreeGift instance = new NotifyFreeGift();
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	/// <summary>
	/// Merges into the given instance; fields missing from the buffer are left unchanged.
	/// </summary>
	internal static NotifyFreeGift Deserialize(byte[] buffer, NotifyFreeGift instance) {
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	internal static NotifyFreeGift Deserialize(Stream stream, NotifyFreeGift instance) {
		while (true) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1) {
				break;
			}

			// Key bytes encode the field number times eight plus the wire type: 26 is field 3 as
			// length-prefixed bytes, and 48 is field 6 as a varint. A repeated field keeps its
			// last value.
			switch (keyByte) {
				case 10:
					 instance.FromUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.FromNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 34:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 42:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 48:
					 instance.GiftId = ProtocolParser.ReadUInt32(stream);
					continue;
				case 56:
					 instance.GiftCnt = ProtocolParser.ReadUInt32(stream);
					continue;
				// Unknown fields, and any key needing more than one byte, go through ReadKey.
				// Field 0 aborts parsing, while any other field is skipped and parsing goes on.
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

	internal static NotifyFreeGift DeserializeLengthDelimited(Stream stream, NotifyFreeGift instance) {
		// The end position is the prefix value plus Position after the prefix. For example, a
		// one-byte prefix of 9 read from position 4 leaves Position at 5, so the body ends at 14.
		long length = ProtocolParser.ReadUInt32(stream);
		length += stream.Position;
		while (stream.Position < length) {
			int keyByte = stream.ReadByte();
			// Running out of bytes inside the declared body is an error here.
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.FromUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.FromNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 34:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 42:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 48:
					 instance.GiftId = ProtocolParser.ReadUInt32(stream);
					continue;
				case 56:
					 instance.GiftCnt = ProtocolParser.ReadUInt32(stream);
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
		// Overshooting means the last field claimed more bytes than the body had.
		if (stream.Position != length)
			throw new ProtocolBufferException("Read past max limit");

		return instance;
	}

	internal static NotifyFreeGift DeserializeLength(Stream stream, int length, NotifyFreeGift instance) {
		// Same loop as above, with the limit passed in instead of read from a prefix.
		long limit = stream.Position + length;
		while (stream.Position < limit) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.FromUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.FromNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 instance.ToUuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 34:
					 instance.ToNick = ProtocolParser.ReadBytes(stream);
					continue;
				case 42:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 48:
					 instance.GiftId = ProtocolParser.ReadUInt32(stream);
					continue;
				case 56:
					 instance.GiftCnt = ProtocolParser.ReadUInt32(stream);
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
	/// Fields are written in ascending field order. A null byte array throws after the earlier
	/// fields were already written to the stream.
	/// </summary>
	internal static void Serialize(Stream stream, NotifyFreeGift instance) {
		var ms = ProtocolParser.Stack.Pop();
		if(instance.FromUuid == null)
			throw new ProtocolBufferException("FromUuid is required by the proto specification.");
		stream.WriteByte(10);
		ProtocolParser.WriteBytes(stream, instance.FromUuid);
		if(instance.FromNick == null)
			throw new ProtocolBufferException("FromNick is required by the proto specification.");
		stream.WriteByte(18);
		ProtocolParser.WriteBytes(stream, instance.FromNick);
		if(instance.ToUuid == null)
			throw new ProtocolBufferException("ToUuid is required by the proto specification.");
		stream.WriteByte(26);
		ProtocolParser.WriteBytes(stream, instance.ToUuid);
		if(instance.ToNick == null)
			throw new ProtocolBufferException("ToNick is required by the proto specification.");
		stream.WriteByte(34);
		ProtocolParser.WriteBytes(stream, instance.ToNick);
		if(instance.Roomid == null)
			throw new ProtocolBufferException("Roomid is required by the proto specification.");
		stream.WriteByte(42);
		ProtocolParser.WriteBytes(stream, instance.Roomid);

		// GiftId and GiftCnt are written even when zero.
		stream.WriteByte(48);
		ProtocolParser.WriteUInt32(stream, instance.GiftId);

		stream.WriteByte(56);
		ProtocolParser.WriteUInt32(stream, instance.GiftCnt);

		ProtocolParser.Stack.Push(ms);
	}

	/// <summary>
	/// Serializes into a private MemoryStream and returns a copy of its bytes.
	/// </summary>
	internal static byte[] SerializeToBytes(NotifyFreeGift instance) {
		using (MemoryStream stream = new MemoryStream()) {
            Serialize(stream, instance);
        	return stream.ToArray();
		}
	}

	/// <summary>
	/// Writes the varint size first and then the body, the layout DeserializeLengthDelimited reads
	/// back.
	/// </summary>
	internal static void SerializeLengthDelimited(Stream stream, NotifyFreeGift instance) {
		byte[] bytes = SerializeToBytes(instance);
		ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
		stream.Write(bytes, 0, bytes.Length);
	}

		public NotifyFreeGift() {
		}
	}
}
