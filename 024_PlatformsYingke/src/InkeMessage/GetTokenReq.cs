/*
 * Holds a token request of three fields and converts it to and from protocol buffer wire bytes.
 * The Deserialize overloads over a stream read keys until end of stream, so the message must fill
 * the rest of the stream. The DeserializeLength overloads stop at a byte limit instead, and
 * DeserializeLengthDelimited first reads that limit from a varint prefix. The byte-array overloads
 * and the overloads without an instance only wrap these in a MemoryStream or a new object.
 * Serialize writes fields 1 to 3 in order, and SerializeLengthDelimited puts the body length in
 * front of them.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;

namespace Platforms.Yingke.InkeMessage
{
	internal class GetTokenReq
	{
		public string Appid { get; set; }
		
		public string AppToken { get; set; }
		
		/// <summary>
		/// Field 3, carried as a varint. A value of 0 is still sent, because Serialize writes this
		/// field unconditionally.
		/// </summary>
		public uint Uid { get; set; }
		

		internal static GetTokenReq Deserialize(Stream stream)
		{
			GetTokenReq instance = new GetTokenReq();
			Deserialize(stream, instance);
			return instance;
		}

		internal static GetTokenReq DeserializeLengthDelimited(Stream stream)
		{
			GetTokenReq instance = new GetTokenReq();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		internal static GetTokenReq DeserializeLength(Stream stream, int length)
		{
			GetTokenReq instance = new GetTokenReq();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static GetTokenReq Deserialize(byte[] buffer)
		{
			GetTokenReq instance = new GetTokenReq();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static GetTokenReq Deserialize(byte[] buffer, GetTokenReq instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static GetTokenReq Deserialize(Stream stream, GetTokenReq instance)
		{
			while (true)
			{
				// Each field starts with a key byte equal to field number times 8 plus the wire
				// type. So 10 is field 1 length-delimited, 18 is field 2 length-delimited and 24
				// is field 3 varint; -1 marks end of stream and ends the message.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					
					case 10:
						// If a field appears more than once, each read overwrites the property, so
						// the last occurrence wins.
						instance.Appid = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.AppToken = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Uid = ProtocolParser.ReadUInt32(stream);
						continue;
					default:
						// Any other byte begins a key that may span several bytes. ReadKey
						// completes it so SkipKey can pass over the unknown field by its wire
						// type. Field number 0 never occurs in valid input and aborts the read.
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

		internal static GetTokenReq DeserializeLengthDelimited(Stream stream, GetTokenReq instance)
		{
			// The varint prefix is cast to int. A value above int.MaxValue turns negative, which
			// puts the limit behind the current position, so DeserializeLength throws on its first
			// check.
			long length = ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}

		internal static GetTokenReq DeserializeLength(Stream stream, int length, GetTokenReq instance)
		{
			// The stream must report Position. Reading stops only when Position equals the limit;
			// a field that runs past it throws, and end of stream before the limit throws
			// EndOfStreamException.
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
						instance.AppToken = ProtocolParser.ReadString(stream);
						continue;
					case 24:
						instance.Uid = ProtocolParser.ReadUInt32(stream);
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
		

		internal static void Serialize(Stream stream, GetTokenReq instance)
		{
			// Takes an entry from the shared ProtocolParser.Stack and pushes it back once the
			// fields are written.
			var msField = ProtocolParser.Stack.Pop();
			// Appid is required, so a null value throws before any byte is written. AppToken is
			// optional and is left out when null.
			if (instance.Appid == null)
				throw new ProtocolBufferException("Appid is required by the proto specification.");
			stream.WriteByte(10);
			ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Appid));
			if (instance.AppToken != null)
			{
				stream.WriteByte(18);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.AppToken));
			}
			// Uid is always written: for Uid 300 this emits 24 followed by the varint bytes 0xAC
			// 0x02.
			stream.WriteByte(24);
			ProtocolParser.WriteUInt32(stream, instance.Uid);
			ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(GetTokenReq instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		internal static void SerializeLengthDelimited(Stream stream, GetTokenReq instance)
		{
			// The body goes into its own buffer first because its length prefix has to be written
			// ahead of it.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);			
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
