/*
 * Reads and writes a two-field message, a 64-bit Time and a WebPauseType, in protocol buffer wire
 * format. It uses the same two read loops as the other message types. The unbounded one stops at
 * end of stream. The bounded one stops at Position + length, with the length optionally taken from
 * a varint prefix. Convenience overloads allocate the instance or wrap a byte array and delegate.
 * Serialize writes Time then PauseType, and SerializeToBytes and SerializeLengthDelimited wrap it
 * for array and prefixed output.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Platforms.Kuaishou.KuaishouMessage {
	public class SCWebAuthorPause {
		/// <summary>
		/// Field 1, key byte 8 = (1 &lt;&lt; 3) | 0.
		/// </summary>
		public ulong Time { get; set; }
		/// <summary>
		/// Field 2, key byte 16 = (2 &lt;&lt; 3) | 0; stored as an unsigned varint and cast to
		/// WebPauseType without a range check.
		/// </summary>
		public WebPauseType PauseType { get; set; }

		public static SCWebAuthorPause Deserialize(Stream stream) {
			var instance = new SCWebAuthorPause();
			Deserialize(stream, instance);
			return instance;
		}

		public static SCWebAuthorPause DeserializeLengthDelimited(Stream stream) {
			var instance = new SCWebAuthorPause();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static SCWebAuthorPause DeserializeLength(Stream stream, int length) {
			var instance = new SCWebAuthorPause();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static SCWebAuthorPause Deserialize(byte[] buffer) {
			var instance = new SCWebAuthorPause();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Updates the passed instance in place; a field missing from buffer keeps whatever value
		/// it had.
		/// </summary>
		public static SCWebAuthorPause Deserialize(byte[] buffer, SCWebAuthorPause instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// The message ends only at end of stream (ReadByte -1), so the caller must hand in a
		/// stream holding just this message. Duplicate fields overwrite.
		/// </summary>
		public static SCWebAuthorPause Deserialize(Stream stream, SCWebAuthorPause instance) {
			while (true) {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
			
				switch (keyByte) {
					default:
						// For other keys, ReadKey reads the full key and SkipKey moves past its
						// value by wire type, so newer fields are tolerated.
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
						// Any number read is kept, even one with no named WebPauseType member.
						instance.PauseType = (WebPauseType) global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}


		public static SCWebAuthorPause DeserializeLengthDelimited(Stream stream, SCWebAuthorPause instance) {
			// The varint length is read as ReadUInt32 and cast to int before DeserializeLength
			// bounds the read.
			long length = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int) length, instance);
		}

		public static SCWebAuthorPause DeserializeLength(Stream stream, int length, SCWebAuthorPause instance) {
			// An absolute end position; the stream must report Position, and parsing must stop
			// exactly there.
			long limit = stream.Position + length;
			while (true) {
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Read past max limit");
				
				int keyByte = stream.ReadByte();
				// A -1 before the limit is reported as EndOfStreamException.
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
						instance.PauseType = (WebPauseType) global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt64(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}

		public static void Serialize(Stream stream, SCWebAuthorPause instance) {
			// ms__ is popped from ProtocolParser.Stack and pushed back once both fields are
			// written to stream.
			var ms__ = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			
			stream.WriteByte(8);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt64(stream, instance.Time);

			stream.WriteByte(16);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt64(stream, ((ulong) instance.PauseType));

			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Push(ms__);
		}

		public static byte[] SerializeToBytes(SCWebAuthorPause instance) {
			using (var stream = new MemoryStream()) {
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, SCWebAuthorPause instance) {
			// Writing to an array first makes the length prefix available before the body bytes.
			byte[] buffer = SerializeToBytes(instance);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
