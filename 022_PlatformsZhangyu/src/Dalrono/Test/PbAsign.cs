/*
 * Encodes and decodes a message of two integers in protocol buffer wire format, with Sid as field
 * 1 and Magic as field 2, both varints. All the static Deserialize overloads lead into three
 * loops: one reads to the end of the stream, one stops at a varint length prefix, and one stops at
 * a length the caller gives. Each loop fills an instance that the caller may pass in. Serialize
 * writes both fields every time, and the byte-array and length-delimited writers build on it.
 */
#region Designer generated code

using System.IO;
using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;
namespace Platforms.Zhangyu.Dalrono.Test
{
	internal class PbAsign
	{
		public int Sid { get; set; }
		
		public int Magic { get; set; }
		
		internal static PbAsign Deserialize(Stream stream)
		{
			var instance = new PbAsign();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static PbAsign DeserializeLengthDelimited(Stream stream)
		{
			var instance = new PbAsign();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static PbAsign DeserializeLength(Stream stream, int length)
		{
			var instance = new PbAsign();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		internal static PbAsign Deserialize(byte[] buffer)
		{
			var instance = new PbAsign();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static PbAsign Deserialize(byte[] buffer, PbAsign instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must hold this message and nothing after
		/// it. A repeated field overwrites the earlier value, and unknown fields are skipped.
		/// </summary>
		internal static PbAsign Deserialize(Stream stream, PbAsign instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Key 8 is (1 << 3) | 0, field 1 as a varint. The int cast keeps the low 32
					// bits, so a negative Sid that was written as a sign-extended ulong reads back
					// as the same value.
					case 8:
						instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// Any other key byte is decoded into a field number and wire type so its
						// value can be skipped. Field 0 never occurs in valid data and aborts the
						// read.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}
		
		internal static PbAsign DeserializeLengthDelimited(Stream stream, PbAsign instance)
		{
			// limit is the absolute end position. If a length prefix of 4 ends at position 1,
			// limit is 5, and the bytes 08 05 10 07 give Sid 5 and Magic 7 and stop exactly at 5.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				else
				{
					// Ending past limit means the last field ran over the declared length, so the
					// read throws instead of accepting it.
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}
		
		internal static PbAsign DeserializeLength(Stream stream, int length, PbAsign instance)
		{
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 16:
							instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								case 0:
									throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
							ProtocolParser.SkipKey(stream, key);
							continue;
					}
				}
				else
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
			}
			return instance;
		}
		
		/// <summary>
		/// Both fields are written even when zero. Sid 5 and Magic 7 produce the four bytes 08 05
		/// 10 07.
		/// </summary>
		internal static void Serialize(Stream stream, PbAsign instance)
		{
			var stack = ProtocolParser.Stack.Pop();
			stream.WriteByte(0x08);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Sid);
			stream.WriteByte(0x10);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Magic);
			ProtocolParser.Stack.Push(stack);
		}
		
		internal static byte[] SerializeToBytes(PbAsign instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		internal static void SerializeLengthDelimited(Stream stream, PbAsign instance)
		{
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}

#endregion
