/*
 * Holds a token reply with an error code and an access token, and reads and writes it in protocol
 * buffer wire format. Readers dispatch on the key byte of each field: 8 is field 1 as a varint and
 * 18 is field 2 as a length-delimited string, while other keys are decoded and skipped.
 * Deserialize over a stream consumes everything up to end of stream. DeserializeLength stops at a
 * given byte count, and DeserializeLengthDelimited reads that count from a varint prefix first.
 * Serialize writes IkError and then AccessToken, and the byte-array and length-delimited helpers
 * build on it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;

namespace Platforms.Yingke.InkeMessage
{
	internal class GetTokenRes
	{
		/// <summary>
		/// Field 1. It stays 0 when absent from the input, and Serialize writes it even when it is
		/// 0.
		/// </summary>
		public uint IkError { get; set; }
		
		public string AccessToken { get; set; }

		internal static GetTokenRes Deserialize(Stream stream)
		{
			GetTokenRes instance = new GetTokenRes();
			Deserialize(stream, instance);
			return instance;
		}

		internal static GetTokenRes DeserializeLengthDelimited(Stream stream)
		{
			GetTokenRes instance = new GetTokenRes();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		internal static GetTokenRes DeserializeLength(Stream stream, int length)
		{
			GetTokenRes instance = new GetTokenRes();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static GetTokenRes Deserialize(byte[] buffer)
		{
			GetTokenRes instance = new GetTokenRes();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static GetTokenRes Deserialize(byte[] buffer, GetTokenRes instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static GetTokenRes Deserialize(Stream stream, GetTokenRes instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					
					case 8:
						instance.IkError = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.AccessToken = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Keys other than 8 and 18 may be multi-byte. ReadKey completes them so
						// SkipKey can pass over an unknown field by its wire type, and field
						// number 0 throws.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
					
				}			
			}
			
			return instance;
		}

		internal static GetTokenRes DeserializeLengthDelimited(Stream stream, GetTokenRes instance)
		{
			long length = ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}

		internal static GetTokenRes DeserializeLength(Stream stream, int length, GetTokenRes instance)
		{
			// The limit is absolute: length 5 at Position 10 means reading must end at exactly 15.
			// Overshooting throws, and an early end of stream throws EndOfStreamException.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					
					throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch (keyByte)
				{
					
					case 8:
						instance.IkError = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.AccessToken = ProtocolParser.ReadString(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
					
				}			
			}
			
			return instance;
		}
		

		internal static void Serialize(Stream stream, GetTokenRes instance)
		{
			// The popped Stack entry is pushed back after both fields are written.
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, instance.IkError);
			// AccessToken is required. When it is null, the exception comes after IkError's key
			// and value are already on the stream.
			if (instance.AccessToken == null)
				throw new ProtocolBufferException("AccessToken is required by the proto specification.");
			stream.WriteByte(18);
			ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.AccessToken));
			ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(GetTokenRes instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		internal static void SerializeLengthDelimited(Stream stream, GetTokenRes instance)
		{
			// Serializing to bytes first yields the body length, which must precede the body as a
			// varint.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);			
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
