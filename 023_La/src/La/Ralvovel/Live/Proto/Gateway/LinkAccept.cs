/*
 * Reads and writes a protocol-buffers message with Owid as a varint in field 1, and RoomName and
 * Token as UTF-8 strings in fields 2 and 3. Each overload that returns a new instance creates one
 * and passes it to the overload that fills a given instance. Parsing therefore happens in three
 * loops that differ only in where they stop: at end of stream, at a length read from a varint
 * prefix, or at a length the caller gives. Serialize writes the fields in number order, and the
 * byte-array and length-prefixed writers both go through it.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class LinkAccept
	{

		public int Owid { get; set; }

		public string RoomName { get; set; }

		public string Token { get; set; }

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept Deserialize(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkAccept instance = new La.Ralvovel.Live.Proto.Gateway.LinkAccept();
			Deserialize(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept DeserializeLengthDelimited(System.IO.Stream stream)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkAccept instance = new La.Ralvovel.Live.Proto.Gateway.LinkAccept();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept DeserializeLength(System.IO.Stream stream, int length)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkAccept instance = new La.Ralvovel.Live.Proto.Gateway.LinkAccept();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept Deserialize(byte[] buffer)
		{
			La.Ralvovel.Live.Proto.Gateway.LinkAccept instance = new La.Ralvovel.Live.Proto.Gateway.LinkAccept();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept Deserialize(byte[] buffer, La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads key bytes until ReadByte returns -1, so the message must run to the end of the
		/// stream. Fields absent from the input keep the instance's earlier values, and a repeated
		/// field overwrites the earlier one.
		/// </summary>
		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept Deserialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Each known key byte is the field number times eight plus the wire type: 8 is
				// field 1 as a varint, while 18 is field 2 and 26 is field 3, both
				// length-delimited (wire type 2).
				switch (keyByte)
				{
					case 8:
						// Only the low 32 bits of the varint are kept, so a negative Owid, written
						// as a ten-byte sign-extended varint, comes back unchanged in the default
						// unchecked context.
						instance.Owid = (System.Int32)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						instance.RoomName = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						instance.Token = ProtocolParser.ReadString(stream);
						continue;
					default:
						// Other bytes start a full key, which can be several bytes long for field
						// numbers above 15. A known field with an unexpected wire type also lands
						// here and is skipped by its wire type.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field)
						{
							case 0:
								// Field number 0 is reserved in protocol buffers, so reading it
								// means the stream is not at a key boundary.
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							default:
								ProtocolParser.SkipKey(stream, key);
								continue;
						}
				}
			}
			
			return instance;
		}

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept DeserializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			// The varint prefix counts the body bytes from just after itself: a prefix of 4 read
			// from position 0 ends at 1, giving a limit of 5.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					// Ending beyond the limit means the last value ran past the declared length.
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
					case 18:
						instance.RoomName = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						instance.Token = ProtocolParser.ReadString(stream);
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

		public static La.Ralvovel.Live.Proto.Gateway.LinkAccept DeserializeLength(System.IO.Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			// The caller gives the length, so no prefix is read; inside the limit, a -1 from
			// ReadByte means a truncated message and throws.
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
					case 18:
						instance.RoomName = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						instance.Token = ProtocolParser.ReadString(stream);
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

		public static void Serialize(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
			// RoomName and Token are required: a null value throws, though the Owid bytes have
			// already gone to the stream. Owid 3, RoomName "ab" and Token "" give 08 03 12 02 61
			// 62 1A 00.
			if (instance.RoomName == null)
				throw new ProtocolBufferException("RoomName is required by the proto specification.");
			stream.WriteByte(18);
			ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.RoomName));
			if (instance.Token == null)
				throw new ProtocolBufferException("Token is required by the proto specification.");
			stream.WriteByte(26);
			ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Token));
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(System.IO.Stream stream, La.Ralvovel.Live.Proto.Gateway.LinkAccept instance)
		{
			// The body is built first because its byte count has to precede it as a varint; the
			// eight-byte example above gets the prefix 08.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}

	}

}
