/*
 * Reads and writes a protocol-buffers message holding Owid and Status as varints in fields 1 and
 * 2, and a repeated field 3 of User messages, each embedded with its own length prefix. The
 * overloads that return new instances create one and pass it to the filling overloads, whose three
 * loops stop at end of stream, at a varint length prefix, or at a length the caller gives. Each
 * loop hands field 3 to User's length-delimited reader. Serialize writes each User through a
 * scratch stream taken from the parser's shared Stack and pushed back at the end.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class LinkBroadcast
	{

		public int Owid { get; set; }

		public int Status { get; set; }

		public List<User> Linkers { get; set; }

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast Deserialize(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance = new La.Ralvovel.Live.Proto.Gateway.LinkBroadcast();
			Deserialize(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast DeserializeLengthDelimited(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance = new La.Ralvovel.Live.Proto.Gateway.LinkBroadcast();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast DeserializeLength(System.IO.Stream stream, int length)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance = new La.Ralvovel.Live.Proto.Gateway.LinkBroadcast();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast Deserialize(byte[] buffer)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance = new La.Ralvovel.Live.Proto.Gateway.LinkBroadcast();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			// Linkers is created only when null, so parsing into an instance that already has
			// users appends to them instead of replacing them.
			if (instance.Linkers == null)
				instance.Linkers = new List<User>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Key byte 16 is field 2 with the varint wire type (2 times eight plus 0), and 26
				// is field 3 with the length-delimited wire type 2.
				switch (keyByte)
				{
					case 8:
						instance.Owid = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Status = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						// Each occurrence of field 3 is passed to User's length-delimited reader
						// and adds one element, so list order follows input order.
						instance.Linkers.Add(User.DeserializeLengthDelimited(stream));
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

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			if (instance.Linkers == null)
				instance.Linkers = new List<User>();
			// The length prefix is added to the position after it, so the stream must support
			// Position. An empty body (prefix 0) leaves every field at its earlier value.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					// Ending past the limit means a field's value, such as an embedded User, ran
					// beyond the declared length.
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
						instance.Status = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.Linkers.Add(User.DeserializeLengthDelimited(stream));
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

		public static La.Ralvovel.Live.Proto.Gateway.LinkBroadcast DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			if (instance.Linkers == null)
				instance.Linkers = new List<User>();
			// Unlike the prefixed reader, this one takes its length from the caller; running out
			// of bytes before the limit throws.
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
						instance.Status = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.Linkers.Add(User.DeserializeLengthDelimited(stream));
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

		public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			// Owid and Status are always written, zero included. A negative value cast to ulong
			// takes ten bytes, and the readers recover it by keeping the low 32 bits.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);
			// A null Linkers writes nothing for field 3, which gives the same bytes as an empty
			// list.
			if (instance.Linkers != null)
			{
				foreach (var i in instance.Linkers)
				{
					stream.WriteByte(26);
					// The scratch stream is emptied for each User so that its Length is that
					// user's size alone, which has to be written before the body.
					msField.SetLength(0);
					User.Serialize(msField, i);
					uint length = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, length);
					// Each element therefore comes out as key 26, then the length varint, then the
					// User body copied from the scratch stream.
					msField.WriteTo(stream);
				}
			}
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkBroadcast instance)
		{
			// With Owid 5, Status 0 and no Linkers, the body is 08 05 10 00, so the prefix written
			// before it is 04.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}

	}

}
