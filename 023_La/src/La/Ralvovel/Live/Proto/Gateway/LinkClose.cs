/*
 * Reads and writes a protocol-buffers message of two varint integers, Owid in field 1 and
 * ApplyCount in field 2. Each overload that returns a new instance creates it and fills it through
 * a matching overload. The three filling loops stop at end of stream, at a length taken from a
 * varint prefix, or at a length the caller passes. Serialize writes both fields in order, and the
 * byte-array and length-prefixed writers are built on it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class LinkClose
	{

		public int Owid { get; set; }

		public int ApplyCount { get; set; }

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose Deserialize(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkClose instance = new La.Ralvovel.Live.Proto.Gateway.LinkClose();
			Deserialize(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose DeserializeLengthDelimited(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkClose instance = new La.Ralvovel.Live.Proto.Gateway.LinkClose();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose DeserializeLength(System.IO.Stream stream, int length)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkClose instance = new La.Ralvovel.Live.Proto.Gateway.LinkClose();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose Deserialize(byte[] buffer)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkClose instance = new La.Ralvovel.Live.Proto.Gateway.LinkClose();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			// With no length given, the message ends only where ReadByte returns -1. An empty
			// stream yields whatever values the instance already held.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// 8 is field 1 and 16 is field 2, each being the field number times eight with
				// varint wire type 0.
				switch (keyByte)
				{
					case 8:
						instance.Owid = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						// The 64-bit varint is narrowed to its low 32 bits, which in the default
						// unchecked context returns a negative int written by Serialize unchanged.
						instance.ApplyCount = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// Unknown keys, including multi-byte keys for fields above 15, are decoded
						// in full and their values skipped by wire type, so extra fields in the
						// input do not stop parsing.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			// The prefix counts the bytes after itself, so the limit is the prefix plus the
			// position once the prefix is read; the stream must report Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					throw new ProtocolBufferException("Read past max limit");
				}
				// Before the limit, end of stream means a truncated message and throws instead of
				// ending the loop.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.Owid = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ApplyCount = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkClose DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			// The caller's length replaces the prefix; a length of 0 returns at once with no bytes
			// read.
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
						instance.Owid = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ApplyCount = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			
			return instance;
		}

		public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			// Both fields are always written, zero included, so the smallest body is four bytes:
			// 08 00 10 00.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ApplyCount);
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkClose instance)
		{
			// The body is serialized first so its size is known for the varint prefix. Owid 300
			// and ApplyCount 1 give 08 AC 02 10 01, which is five bytes, so the prefix is 05.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}

	}

}
