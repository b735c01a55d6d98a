/*
 * Reads and writes an error message made of an unsigned code and optional text, using protocol
 * buffer wire format with fixed key bytes. Every read path ends in one of two loops.
 * Deserialize(Stream, instance) reads to the end of the stream. DeserializeLength stops at a byte
 * limit, and DeserializeLengthDelimited reads a length prefix first to set that limit. Byte-array
 * overloads wrap the buffer in a MemoryStream. Serialize writes the fields in tag order,
 * SerializeToBytes captures them, and SerializeLengthDelimited puts their length in front.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Platforms.Kuaishou.KuaishouMessage {
	public class CSWebError {
		/// <summary>
		/// Field 1, key byte 8 = (1 &lt;&lt; 3) | 0, a varint; Serialize writes it every time, even
		/// when it is 0.
		/// </summary>
		public uint Code { get; set; }
		/// <summary>
		/// Field 2, key byte 18 = (2 &lt;&lt; 3) | 2, a length-delimited UTF-8 string; null means
		/// absent and nothing is written for it.
		/// </summary>
		public string Msg { get; set; }

		public static CSWebError Deserialize(Stream stream) {
			var instance = new CSWebError();
			Deserialize(stream, instance);
			return instance;
		}

		public static CSWebError DeserializeLengthDelimited(Stream stream) {
			var instance = new CSWebError();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static CSWebError DeserializeLength(Stream stream, int length) {
			var instance = new CSWebError();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static CSWebError Deserialize(byte[] buffer) {
			var instance = new CSWebError();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills the caller's instance and returns that same reference; any field missing from the
		/// buffer keeps its current value.
		/// </summary>
		public static CSWebError Deserialize(byte[] buffer, CSWebError instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Loops over key bytes until ReadByte returns -1, so the whole rest of the stream is taken
		/// as this message. An empty stream leaves instance unchanged. A field seen twice keeps the
		/// later value.
		/// </summary>
		public static CSWebError Deserialize(Stream stream, CSWebError instance) {
			while (true) {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
			
				switch (keyByte) {
					default:
						// Any other key byte goes to ReadKey, which may read more bytes for a
						// multi-byte key. The field is then skipped, so unknown fields do not stop
						// parsing.
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Key key = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.SkipKey(stream, key);
						break;
					case 8: {
						instance.Code = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
						break;
					}
					case 18: {
						instance.Msg = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadString(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}


		public static CSWebError DeserializeLengthDelimited(Stream stream, CSWebError instance) {
			long length = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int) length, instance);
		}

		public static CSWebError DeserializeLength(Stream stream, int length, CSWebError instance) {
			// Needs a stream that reports Position; for example, Position 10 and length 5 give
			// limit 15, and parsing must end exactly on 15.
			long limit = stream.Position + length;
			while (true) {
				// Being past the limit means the last field ran over the declared length, which is
				// an error rather than a stop.
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Read past max limit");
				
				int keyByte = stream.ReadByte();
				// In a bounded read, end of stream before the limit throws, unlike the unbounded
				// Deserialize(Stream).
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
						instance.Code = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
						break;
					}
					case 18: {
						instance.Msg = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadString(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}

		public static void Serialize(Stream stream, CSWebError instance) {
			// ms__ is popped from ProtocolParser.Stack and pushed back after the writes; the
			// fields themselves are written straight to stream.
			var ms__ = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			
			stream.WriteByte(8);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, instance.Code);

			if (instance.Msg != null) {
				stream.WriteByte(18);
				global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Msg));
			}
			
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Push(ms__);
		}

		public static byte[] SerializeToBytes(CSWebError instance) {
			using (var stream = new MemoryStream()) {
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, CSWebError instance) {
			// Serializing into a buffer first gives the byte count that must be written as the
			// prefix before the body; DeserializeLengthDelimited reads them back in the same
			// order.
			byte[] buffer = SerializeToBytes(instance);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
