/*
 * Converts a three-field message between objects and protocol buffer wire format: two byte arrays
 * and a nested RoomUserInfo message. Each reading variant uses the same key-byte dispatch, passing
 * field 3 to RoomUserInfo's length-prefixed reader and skipping unknown fields. Serialize requires
 * both byte arrays and writes Info only when it is set. It sizes Info through a scratch stream
 * borrowed from ProtocolParser.Stack.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Platforms.Quarevio.Proto2 {
	internal class RoomJoinNotify {

		internal byte[] Uuid { get; set; }

		internal byte[] Roomid { get; set; }

		/// <summary>
		/// Optional on write; when null, key 26 is left out entirely.
		/// </summary>
		internal RoomUserInfo Info { get; set; }

		/// <summary>
		/// Reads to the end of the stream; use a length variant if more data follows the message.
		/// </summary>
		internal static RoomJoinNotify Deserialize(Stream stream) {
		RoomJoinNotify instance = new RoomJoinNotify();
		Deserialize(stream, instance);
		return instance;
	}

	internal static RoomJoinNotify DeserializeLengthDelimited(Stream stream) {
		RoomJoinNotify instance = new RoomJoinNotify();
		DeserializeLengthDelimited(stream, instance);
		return instance;
	}

	internal static RoomJoinNotify DeserializeLength(Stream stream, int length) {
		RoomJoinNotify instance = new RoomJoinNotify();
		DeserializeLength(stream, length, instance);
		return instance;
	}


	internal static RoomJoinNotify Deserialize(byte[] buffer) {
		RoomJoinNotify instance = new RoomJoinNotify();
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	/// <summary>
	/// Merges into the given instance, so earlier values survive for fields not in the buffer.
	/// </summary>
	internal static RoomJoinNotify Deserialize(byte[] buffer, RoomJoinNotify instance) {
		using (var ms = new MemoryStream(buffer))
			Deserialize(ms, instance);
		return instance;
	}

	internal static RoomJoinNotify Deserialize(Stream stream, RoomJoinNotify instance) {
		while (true) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1) {
				break;
			}

			// Keys 10 and 18 are fields 1 and 2 as length-prefixed bytes; 26 is field 3, a nested
			// message with its own length prefix.
			switch (keyByte) {
				case 10:
					 instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 // A second field 3 merges into the existing Info rather than replacing it.
					 if (instance.Info == null)
						instance.Info = RoomUserInfo.DeserializeLengthDelimited(stream);
					else
						RoomUserInfo.DeserializeLengthDelimited(stream, instance.Info);
					continue;
				// Keys not handled above are finished by ReadKey; field 0 is rejected and any
				// other field is skipped.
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

	internal static RoomJoinNotify DeserializeLengthDelimited(Stream stream, RoomJoinNotify instance) {
		// The end is the prefix value plus Position after the prefix: a prefix of 7 read at
		// position 2 leaves Position at 3, so the body ends at 10.
		long length = ProtocolParser.ReadUInt32(stream);
		length += stream.Position;
		while (stream.Position < length) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 if (instance.Info == null)
						instance.Info = RoomUserInfo.DeserializeLengthDelimited(stream);
					else
						RoomUserInfo.DeserializeLengthDelimited(stream, instance.Info);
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
		// Ending past the limit means a field overran the declared body.
		if (stream.Position != length)
			throw new ProtocolBufferException("Read past max limit");

		return instance;
	}

	internal static RoomJoinNotify DeserializeLength(Stream stream, int length, RoomJoinNotify instance) {
		// The caller supplies the length; no prefix is read.
		long limit = stream.Position + length;
		while (stream.Position < limit) {
			int keyByte = stream.ReadByte();
			if (keyByte == -1)
				throw new EndOfStreamException();

			switch (keyByte) {
				case 10:
					 instance.Uuid = ProtocolParser.ReadBytes(stream);
					continue;
				case 18:
					 instance.Roomid = ProtocolParser.ReadBytes(stream);
					continue;
				case 26:
					 if (instance.Info == null)
						instance.Info = RoomUserInfo.DeserializeLengthDelimited(stream);
					else
						RoomUserInfo.DeserializeLengthDelimited(stream, instance.Info);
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
	/// Uuid and Roomid throw when null. The Uuid check throws before anything is written, but the
	/// Roomid check throws after Uuid is already in the stream.
	/// </summary>
	internal static void Serialize(Stream stream, RoomJoinNotify instance) {
		var ms = ProtocolParser.Stack.Pop();
		if(instance.Uuid == null)
			throw new ProtocolBufferException("Uuid is required by the proto specification.");
		stream.WriteByte(10);
		ProtocolParser.WriteBytes(stream, instance.Uuid);
		if(instance.Roomid == null)
			throw new ProtocolBufferException("Roomid is required by the proto specification.");
		stream.WriteByte(18);
		ProtocolParser.WriteBytes(stream, instance.Roomid);
		if (instance.Info != null) {
			stream.WriteByte(26);
			// Info is written to the cleared scratch stream first, because its size prefix must
			// come before its bytes.
			ms.SetLength(0);
			RoomUserInfo.Serialize(ms, instance.Info);
			uint InfoSize = (uint) ms.Length;
			ProtocolParser.WriteUInt32(stream, InfoSize);
			ms.WriteTo(stream);
		}
		ProtocolParser.Stack.Push(ms);
	}

	/// <summary>
	/// Serializes into a fresh MemoryStream and returns its bytes.
	/// </summary>
	internal static byte[] SerializeToBytes(RoomJoinNotify instance) {
		using (MemoryStream stream = new MemoryStream()) {
            Serialize(stream, instance);
        	return stream.ToArray();
		}
	}

	/// <summary>
	/// Writes the size prefix and then the body, matching what DeserializeLengthDelimited expects.
	/// </summary>
	internal static void SerializeLengthDelimited(Stream stream, RoomJoinNotify instance) {
		byte[] bytes = SerializeToBytes(instance);
		ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
		stream.Write(bytes, 0, bytes.Length);
	}

		public RoomJoinNotify() {
		}
	}
}
