/*
 * Reads and writes a message with a single unsigned 64-bit Time field, in protocol buffer wire
 * format. Reading has two loops. Deserialize(Stream, instance) runs to end of stream.
 * DeserializeLength runs to a byte limit, and DeserializeLengthDelimited takes that limit from a
 * varint prefix. Every other reader creates an instance or wraps a byte array and delegates.
 * Serialize always writes Time, SerializeToBytes turns that into an array, and
 * SerializeLengthDelimited prefixes the array with its length.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Platforms.Kuaishou.KuaishouMessage {
	public class CSWebUserExit {
		/// <summary>
		/// Field 1, key byte 8 = (1 &lt;&lt; 3) | 0, read and written as a varint through the
		/// 64-bit helpers; a new instance holds 0.
		/// </summary>
		public ulong Time { get; set; }

		public static CSWebUserExit Deserialize(Stream stream) {
			var instance = new CSWebUserExit();
			Deserialize(stream, instance);
			return instance;
		}

		public static CSWebUserExit DeserializeLengthDelimited(Stream stream) {
			var instance = new CSWebUserExit();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static CSWebUserExit DeserializeLength(Stream stream, int length) {
			var instance = new CSWebUserExit();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static CSWebUserExit Deserialize(byte[] buffer) {
			var instance = new CSWebUserExit();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills the given instance; if the buffer has no Time field, the old Time value stays.
		/// </summary>
		public static CSWebUserExit Deserialize(byte[] buffer, CSWebUserExit instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Stops only when ReadByte returns -1, so a message must not be followed by other data in
		/// the same stream. Repeated Time fields leave the last one.
		/// </summary>
		public static CSWebUserExit Deserialize(Stream stream, CSWebUserExit instance) {
			while (true) {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
			
				switch (keyByte) {
					default:
						// Keys other than 8, including multi-byte ones, go through ReadKey and are
						// skipped; field number 0 is rejected.
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Key key = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.SkipKey(stream, key);
						break;
					case 8: {
						instance.Time = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}


		public static CSWebUserExit DeserializeLengthDelimited(Stream stream, CSWebUserExit instance) {
			// The prefix is read as a varint and cast to int before bounding the read.
			long length = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int) length, instance);
		}

		public static CSWebUserExit DeserializeLength(Stream stream, int length, CSWebUserExit instance) {
			// The limit is an absolute stream position; for example, starting at 3 with length 4,
			// parsing must end exactly at 7.
			long limit = stream.Position + length;
			while (true) {
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Read past max limit");
				
				int keyByte = stream.ReadByte();
				// Running out of bytes before the limit is reported as EndOfStreamException.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte) {
					default:
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Key key = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.SkipKey(stream, key);
						break;
					case 8: {
						instance.Time = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}

		public static void Serialize(Stream stream, CSWebUserExit instance) {
			// ms__ comes off ProtocolParser.Stack and is pushed back at the end; the writes in
			// between use stream only.
			var ms__ = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			
			stream.WriteByte(8);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt64(stream, instance.Time);

			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Push(ms__);
		}

		public static byte[] SerializeToBytes(CSWebUserExit instance) {
			using (var stream = new MemoryStream()) {
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, CSWebUserExit instance) {
			// The body is built first so its length can go ahead of it as a varint prefix.
			byte[] buffer = SerializeToBytes(instance);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
