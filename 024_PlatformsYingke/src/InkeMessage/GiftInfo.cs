/*
 * Converts a six-field gift record to and from the protocol buffers wire format, where every field
 * is an unsigned varint under keys 8 through 48 (field numbers 1 to 6, wire type 0). Each
 * Deserialize overload creates or reuses an instance and passes it to one of two loops: one reads
 * until the stream ends, the other stops at a byte limit computed from the stream's Position.
 * DeserializeLengthDelimited reads a varint length and hands it to the limited loop. Serialize
 * writes all six fields in order, and SerializeToBytes and SerializeLengthDelimited build on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Platforms.Yingke.InkeMessage {
	//Class data in .proto file
	//<pre>
	//message GiftInfo {
	//</pre>
	internal class GiftInfo {
		/// <summary>
		/// Field 1, whose key byte on the wire is 8, that is (1 &lt;&lt; 3) | 0 for a varint; each
		/// following property uses the same scheme, field n having key n*8.
		/// </summary>
		public uint  GiftId { get; set; }
		//<pre>
		//	required uint32 GiftId = 1;
		//</pre>
		
		public uint  GiftNum { get; set; }
		//<pre>
		//	required uint32 GiftNum = 2;
		//</pre>
		
		public uint  Sequence { get; set; }
		//<pre>
		//	required uint32 Sequence = 3;
		//</pre>
		
		public uint  Type { get; set; }
		//<pre>
		//	required uint32 Type = 4;
		//</pre>
		
		public uint  Gold { get; set; }
		//<pre>
		//	required uint32 Gold = 5;
		//</pre>
		
		public uint  Star { get; set; }
		//<pre>
		//	required uint32 Star = 6;
		//</pre>
		
		//<pre>
		//}
		//</pre>
		
		
		internal static GiftInfo Deserialize(Stream stream)
		{
			GiftInfo instance = new GiftInfo();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static GiftInfo DeserializeLengthDelimited(Stream stream)
		{
			GiftInfo instance = new GiftInfo();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static GiftInfo DeserializeLength(Stream stream, int length)
		{
			GiftInfo instance = new GiftInfo();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		internal static GiftInfo Deserialize(byte[] buffer)
		{
			GiftInfo instance = new GiftInfo();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Fills a caller-supplied instance, so fields absent from the buffer keep the values the
		/// instance already had.
		/// </summary>
		internal static GiftInfo Deserialize(byte[] buffer, GiftInfo instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads to the very end of the stream, so the stream must hold exactly one message; a
		/// field that appears twice ends with the later value.
		/// </summary>
		internal static GiftInfo Deserialize(Stream stream, GiftInfo instance)
		{
			while (true)
			{
				// Each known key fits in one byte, so the first byte is compared directly; -1 at a
				// key boundary is the normal end of the message.
				int field_number = stream.ReadByte();
				if (field_number == -1)
					break;
				switch (field_number)
				{
			    	case 8:
					{
						instance.GiftId = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 16:
					{
						instance.GiftNum = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 24:
					{
						instance.Sequence = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 32:
					{
						instance.Type = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 40:
					{
						instance.Gold = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 48:
					{
						instance.Star = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
				}
				
				// Any other byte begins the key of an unknown field; ReadKey reads the rest of
				// that key from the stream, and SkipKey consumes its value so parsing stays
				// aligned on the next key.
				var key = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)field_number, stream);
				// Field number 0 is never valid in protocol buffers, so it signals misaligned or
				// corrupt input.
				if (key.Field == 0)
					throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}
			
			return instance;
		}
		
		internal static GiftInfo DeserializeLengthDelimited(Stream stream, GiftInfo instance)
		{
			long length = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}
		
		
		/// <summary>
		/// Needs a stream that reports Position. Example: Position 5 and length 12 give a limit of
		/// 17. Reading stops exactly there, a value that runs past 17 raises Read past max limit,
		/// and running out of bytes before 17 raises EndOfStreamException.
		/// </summary>
		internal static GiftInfo DeserializeLength(Stream stream, int length, GiftInfo instance)
		{
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				}
				int field_number = stream.ReadByte();
				if(field_number == -1)
					throw new EndOfStreamException();
				switch (field_number)
				{
			    	case 8:
					{
						instance.GiftId = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 16:
					{
						instance.GiftNum = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 24:
					{
						instance.Sequence = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 32:
					{
						instance.Type = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 40:
					{
						instance.Gold = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
					
			    	case 48:
					{
						instance.Star = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
				}
				
				var key = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)field_number, stream);
				if (key.Field == 0)
					throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}
			
			return instance;
		}
		
		internal static void Serialize(Stream stream, GiftInfo instance)
		{
			// An entry is popped from the shared ProtocolParser.Stack here, and the same entry is
			// pushed back after the last field.
			var msField = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// All six fields are required and are uints, which cannot be null, so each one is
			// written even when its value is 0.
			stream.WriteByte(8);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.GiftId);
	
			stream.WriteByte(16);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.GiftNum);
	
			stream.WriteByte(24);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Sequence);
	
			stream.WriteByte(32);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Type);
	
			stream.WriteByte(40);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Gold);
	
			stream.WriteByte(48);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Star);
	
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(GiftInfo instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		internal static void SerializeLengthDelimited(Stream stream, GiftInfo instance)
		{
			// The message is serialized to an array first because its length must be written
			// before it. Example: with all six values below 128, each field is a key byte plus a
			// one-byte varint, so data is 12 bytes and the stream gets 12 followed by those bytes.
			var data = SerializeToBytes(instance);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
