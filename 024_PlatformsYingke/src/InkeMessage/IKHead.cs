/*
 * Carries two optional string identifiers and converts them to and from protocol buffer bytes, as
 * fields 1 and 2 with length-delimited keys 10 and 18. Stream readers loop over keys until end of
 * stream, or until a byte limit on the DeserializeLength path. Each time a key appears it
 * overwrites its property, and unknown fields are skipped. Serialize writes only the non-null
 * properties, so an instance with both null encodes to zero bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;

namespace Platforms.Yingke.InkeMessage
{
	internal class IKHead
	{
		public string Appid { get; set; }
		
		public string Buzid { get; set; }

		internal static IKHead Deserialize(Stream stream)
		{
			IKHead instance = new IKHead();
			Deserialize(stream, instance);
			return instance;
		}

		internal static IKHead DeserializeLengthDelimited(Stream stream)
		{
			IKHead instance = new IKHead();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		internal static IKHead DeserializeLength(Stream stream, int length)
		{
			IKHead instance = new IKHead();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static IKHead Deserialize(byte[] buffer)
		{
			IKHead instance = new IKHead();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static IKHead Deserialize(byte[] buffer, IKHead instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static IKHead Deserialize(Stream stream, IKHead instance)
		{
			while (true)
			{
				// With an empty stream the first read returns -1 and both properties stay null.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					
					case 10:
						instance.Appid = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.Buzid = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Unknown keys are decoded in full and skipped, while field number 0
						// throws.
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

		internal static IKHead DeserializeLengthDelimited(Stream stream, IKHead instance)
		{
			// The prefix is a varint byte count for the message body that follows it.
			long length = ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}

		internal static IKHead DeserializeLength(Stream stream, int length, IKHead instance)
		{
			// With Position 4 and length 6, reading must end at exactly 10; passing it throws, as
			// does reaching end of stream first.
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
					
					case 10:
						instance.Appid = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.Buzid = ProtocolParser.ReadString(stream);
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
		

		internal static void Serialize(Stream stream, IKHead instance)
		{
			// The Stack entry taken here is returned after both optional fields are written.
			var msField = ProtocolParser.Stack.Pop();
			// Only null is tested, so an empty string is still written with its key.
			if (instance.Appid != null)
			{
				stream.WriteByte(10);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Appid));
			}
			if (instance.Buzid != null)
			{
				stream.WriteByte(18);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Buzid));
			}
			ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(IKHead instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		internal static void SerializeLengthDelimited(Stream stream, IKHead instance)
		{
			// When both properties are null the buffer is empty, so only a single length byte of 0
			// reaches the stream.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);			
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
