/*
 * Encodes and decodes a protocol-buffers message whose two fields, Owid and ApplyCount, are varint
 * integers numbered 1 and 2. Parsing runs through three loops that fill a given instance and
 * differ only in where they end: at end of stream, at a varint length prefix, or at a length the
 * caller passes. The overloads that return new instances or take byte arrays all lead into these
 * loops. Serialize produces the body, which the byte-array and length-prefixed writers wrap.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class LinkNotify
	{

		public int Owid { get; set; }

		public int ApplyCount { get; set; }

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify Deserialize(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkNotify instance = new La.Ralvovel.Live.Proto.Gateway.LinkNotify();
			Deserialize(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify DeserializeLengthDelimited(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkNotify instance = new La.Ralvovel.Live.Proto.Gateway.LinkNotify();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify DeserializeLength(System.IO.Stream stream, int length)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkNotify instance = new La.Ralvovel.Live.Proto.Gateway.LinkNotify();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify Deserialize(byte[] buffer)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkNotify instance = new La.Ralvovel.Live.Proto.Gateway.LinkNotify();
			// The buffer becomes a MemoryStream whose end marks the end of the message; the stream
			// is disposed once parsing returns.
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			// Values already in the instance survive unless the input carries their field; if a
			// field appears twice, its last value wins.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Key bytes hold the field number times eight plus the wire type, so 8 and 16 are
				// fields 1 and 2 as varints.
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
								// Field 0 is reserved by protocol buffers; reading it means the
								// bytes are not aligned on a key.
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			// Limit example: a prefix of 5 read from position 10 leaves the stream at 11, so
			// reading stops at 16.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					// Overshooting the limit means the last varint or skipped value crossed the
					// declared end.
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

		public static La.Ralvovel.Live.Proto.Gateway.LinkNotify DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			// This works like the prefixed reader except that the length is given, so the stream
			// must already be positioned at the first key.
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

		public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			// A negative ApplyCount, cast to ulong, is sign-extended and takes ten bytes after the
			// key; the readers cut it back to 32 bits.
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ApplyCount);
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkNotify instance)
		{
			// With Owid 1 and ApplyCount 0 the body is 08 01 10 00, so the varint length 04 is
			// written ahead of it.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}

	}

}
