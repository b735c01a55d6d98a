/*
 * Reads and writes an error message with a code, optional text and a subcode, using protocol
 * buffer wire format. Deserialize(Stream, instance) reads to end of stream. DeserializeLength
 * stops at Position + length, and DeserializeLengthDelimited takes that length from a varint
 * prefix. The remaining readers create an instance or wrap a byte array and delegate to these
 * loops. Serialize writes Code, then Msg if it is not null, then SubCode. SerializeToBytes and
 * SerializeLengthDelimited reuse it for array and prefixed output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Platforms.Kuaishou.KuaishouMessage {
	public class SCWebError {
		/// <summary>
		/// Field 1, key byte 8 = (1 &lt;&lt; 3) | 0, a varint; it is written even when 0.
		/// </summary>
		public uint Code { get; set; }
		/// <summary>
		/// Field 2, key byte 18 = (2 &lt;&lt; 3) | 2, length-delimited UTF-8; a null Msg is left
		/// out of the output entirely.
		/// </summary>
		public string Msg { get; set; }
		/// <summary>
		/// Field 3, key byte 24 = (3 &lt;&lt; 3) | 0, a varint; it is written every time, like
		/// Code.
		/// </summary>
		public uint SubCode { get; set; }

		public static SCWebError Deserialize(Stream stream) {
			var instance = new SCWebError();
			Deserialize(stream, instance);
			return instance;
		}

		public static SCWebError DeserializeLengthDelimited(Stream stream) {
			var instance = new SCWebError();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static SCWebError DeserializeLength(Stream stream, int length) {
			var instance = new SCWebError();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static SCWebError Deserialize(byte[] buffer) {
			var instance = new SCWebError();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Fills the given instance; any of Code, Msg or SubCode not found in buffer keeps its
		/// earlier value.
		/// </summary>
		public static SCWebError Deserialize(byte[] buffer, SCWebError instance) {
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Keeps reading keys until ReadByte returns -1, accepting fields in any order; when a
		/// field appears twice, the later value wins.
		/// </summary>
		public static SCWebError Deserialize(Stream stream, SCWebError instance) {
			while (true) {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
			
				switch (keyByte) {
					default:
						// Other keys, including multi-byte ones, are read by ReadKey and skipped
						// by wire type. Field number 0 is treated as a corrupt stream.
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
					case 24: {
						instance.SubCode = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}


		public static SCWebError DeserializeLengthDelimited(Stream stream, SCWebError instance) {
			// The prefix is read as a varint, then cast to int to bound the following read.
			long length = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int) length, instance);
		}

		public static SCWebError DeserializeLength(Stream stream, int length, SCWebError instance) {
			// For example, Position 5 and length 10 give limit 15; a read ending at 15 returns,
			// and one ending at 16 throws.
			long limit = stream.Position + length;
			while (true) {
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new global::Platforms.Kuaishou.KuaishouMessage.ProtocolBufferException("Read past max limit");
				
				int keyByte = stream.ReadByte();
				// A bounded read that meets end of stream before its limit throws, since the
				// declared length was not satisfied.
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
					case 24: {
						instance.SubCode = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.ReadUInt32(stream);
						break;
					}
				}
			
			}
			
			return instance;
		}

		public static void Serialize(Stream stream, SCWebError instance) {
			// ms__ is taken from ProtocolParser.Stack and pushed back at the end; all three fields
			// are written to stream directly.
			var ms__ = global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			
			stream.WriteByte(8);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, instance.Code);

			if (instance.Msg != null) {
				stream.WriteByte(18);
				// The string is encoded to UTF-8 bytes here, so WriteBytes receives bytes, not
				// characters.
				global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Msg));
			}
			
			stream.WriteByte(24);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, instance.SubCode);

			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Push(ms__);
		}

		public static byte[] SerializeToBytes(SCWebError instance) {
			using (var stream = new MemoryStream()) {
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, SCWebError instance) {
			// Serializing into an array first gives the exact length that must be written as a
			// varint before the body.
			byte[] buffer = SerializeToBytes(instance);
			global::Platforms.Kuaishou.KuaishouMessage.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
