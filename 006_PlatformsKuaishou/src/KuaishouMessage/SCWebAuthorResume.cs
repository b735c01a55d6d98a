/*
 * Reads and writes a message with only a 64-bit Time, encoded as protocol buffer field 1. The
 * unbounded reader takes everything up to end of stream. The bounded reader takes bytes up to
 * Position + length, and the length-delimited reader gets that length from a varint prefix. Other
 * overloads just create the instance or wrap a byte array. Serialize always emits Time, and
 * SerializeToBytes and SerializeLengthDelimited build array and length-prefixed forms on top of
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Platforms.Kuaishou.KuaishouMessage {
	public class SCWebAuthorResume {
		/// <summary>
		/// Key byte 8 = (1 &lt;&lt; 3) | 0, a varint; it defaults to 0 when the input has no field
		/// 1.
		/// </summary>
		public ulong Time { get; set; }

		public static SCWebAuthorResume Deserialize(Stream stream) {
			var instance = new SCWebAuthorResume();
			Deserialize(stream, instance);
			return instance;
		}

		public static SCWebAuthorResume DeserializeLengthDelimited(Stream stream) {
			var instance = new SCWebAuthorResume();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static SCWebAuthorResume DeserializeLength(Stream stream, int length) {
			var instance = new SCWebAuthorResume();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static SCWebAuthorResume Deserialize(byte[] buffer) {
			var instance = new SCWebAuthorResume();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// The passed instance is filled and returned; without a Time field in buffer, its previous
		/// Time stays.
		/// </summary>
		public static SCWebAuthorResume Deserialize(byte[] buffer, SCWebAuthorResume instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads until ReadByte gives -1; a stream with no bytes returns instance untouched, and
		/// repeated Time fields leave the last value.
		/// </summary>
		public static SCWebAuthorResume Deserialize(Stream stream, SCWebAuthorResume instance) {
			while (true) {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
			
				switch (keyByte) {
					default:
						// Keys other than 8 are decoded in full by ReadKey and skipped, so extra
						// fields do not break parsing.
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


		public static SCWebAuthorResume DeserializeLengthDelimited(Stream stream, SCWebAuthorResume instance) {
			// The leading varint sets how many bytes belong to this message; it is cast to int
			// before use.
			long length = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int) length, instance);
		}

		public static SCWebAuthorResume DeserializeLength(Stream stream, int length, SCWebAuthorResume instance) {
			// For example, Position 20 and length 3 give limit 23, and reading must stop exactly
			// at 23.
			long limit = stream.Position + length;
			while (true) {
				// Past the limit means a field crossed the declared boundary, so this throws
				// instead of stopping.
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Read past max limit");
				
				int keyByte = stream.ReadByte();
				// The stream ended before the declared length was used up.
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

		public static void Serialize(Stream stream, SCWebAuthorResume instance) {
			// ms__ is removed from ProtocolParser.Stack and pushed back after writing; Time is
			// written directly to stream.
			var ms__ = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			
			stream.WriteByte(8);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt64(stream, instance.Time);

			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Push(ms__);
		}

		public static byte[] SerializeToBytes(SCWebAuthorResume instance) {
			using (var stream = new MemoryStream()) {
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, SCWebAuthorResume instance) {
			// The body is serialized first so its byte count can be written in front of it.
			byte[] buffer = SerializeToBytes(instance);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
