/*
 * Reads and writes a message holding a 64-bit Time and a PauseType enum, both as varints in
 * protocol buffer wire format. Deserialize(Stream, instance) reads to end of stream.
 * DeserializeLength reads up to an absolute byte limit, and DeserializeLengthDelimited gets that
 * limit from a leading length. The other readers only create an instance or wrap a byte array in a
 * MemoryStream and delegate. Serialize writes both fields every time, and the two byte-oriented
 * writers build on it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Platforms.Kuaishou.KuaishouMessage {
	public class CSWebUserPause {
		/// <summary>
		/// Field 1, key byte 8 = (1 &lt;&lt; 3) | 0, a varint.
		/// </summary>
		public ulong Time { get; set; }
		/// <summary>
		/// Field 2, key byte 16 = (2 &lt;&lt; 3) | 0, carried on the wire as an unsigned varint and
		/// cast to and from the enum.
		/// </summary>
		public WebUserPauseType PauseType { get; set; }

		public static CSWebUserPause Deserialize(Stream stream) {
			var instance = new CSWebUserPause();
			Deserialize(stream, instance);
			return instance;
		}

		public static CSWebUserPause DeserializeLengthDelimited(Stream stream) {
			var instance = new CSWebUserPause();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static CSWebUserPause DeserializeLength(Stream stream, int length) {
			var instance = new CSWebUserPause();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static CSWebUserPause Deserialize(byte[] buffer) {
			var instance = new CSWebUserPause();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reuses the caller's instance: fields absent from buffer are not reset, and the same
		/// reference comes back.
		/// </summary>
		public static CSWebUserPause Deserialize(byte[] buffer, CSWebUserPause instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Consumes bytes until ReadByte reports -1; the fields may come in any order, and a later
		/// copy of a field replaces an earlier one.
		/// </summary>
		public static CSWebUserPause Deserialize(Stream stream, CSWebUserPause instance) {
			while (true) {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
			
				switch (keyByte) {
					default:
						// Unrecognised keys are decoded by ReadKey and passed over by SkipKey;
						// field 0 throws because no valid key has that number.
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Key key = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.SkipKey(stream, key);
						break;
					case 8: {
						instance.Time = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 16: {
						// The cast does not check the value, so a number with no named
						// WebUserPauseType member is still stored as is.
						instance.PauseType = (WebUserPauseType) global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}


		public static CSWebUserPause DeserializeLengthDelimited(Stream stream, CSWebUserPause instance) {
			long length = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int) length, instance);
		}

		public static CSWebUserPause DeserializeLength(Stream stream, int length, CSWebUserPause instance) {
			// Parsing must finish exactly at this position; for example, Position 0 with length 4
			// gives limit 4, and a field ending at 5 throws.
			long limit = stream.Position + length;
			while (true) {
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Read past max limit");
				
				int keyByte = stream.ReadByte();
				// Here a -1 before the limit means the stream is shorter than the prefix promised.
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
					case 16: {
						instance.PauseType = (WebUserPauseType) global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}

		public static void Serialize(Stream stream, CSWebUserPause instance) {
			// ms__ is taken from ProtocolParser.Stack and returned after writing; Time and
			// PauseType go directly to stream.
			var ms__ = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			
			stream.WriteByte(8);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt64(stream, instance.Time);

			stream.WriteByte(16);
			// Written even when PauseType is 0, so the output always has both keys.
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt64(stream, ((ulong) instance.PauseType));

			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Push(ms__);
		}

		public static byte[] SerializeToBytes(CSWebUserPause instance) {
			using (var stream = new MemoryStream()) {
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, CSWebUserPause instance) {
			// The body is serialized first because its length has to be written before it.
			byte[] buffer = SerializeToBytes(instance);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
