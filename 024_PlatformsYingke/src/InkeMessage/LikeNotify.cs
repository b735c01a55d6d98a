/*
 * Converts a like notification to and from protocol buffers. The message holds a repeated unsigned
 * varint list Cl under key 8 (field 1) and an optional string Pic under key 18 (field 2,
 * length-delimited). Every deserialize entry point reaches either the read-to-end loop or the
 * Position-limited loop, and each first makes sure Cl is a list so elements can be appended.
 * Serialize writes one key-and-value pair per list element and leaves Pic out when it is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
namespace Platforms.Yingke.InkeMessage {
	//Class data in .proto file
	//<pre>
	//message LikeNotify {
	//</pre>
	internal class LikeNotify {
		/// <summary>
		/// Each key 8 on the wire appends one element, and the list is not cleared first, so
		/// deserializing into an instance that already holds elements adds to them.
		/// </summary>
		public List<uint>  Cl { get;set; }
		//<pre>
		//	repeated uint32 Cl = 1;
		//</pre>
		
		public string  Pic { get; set; }
		//<pre>
		//	optional string Pic = 2;
		//</pre>
		
		//<pre>
		//}
		//</pre>
		
		
		internal static LikeNotify Deserialize(Stream stream)
		{
			LikeNotify instance = new LikeNotify();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static LikeNotify DeserializeLengthDelimited(Stream stream)
		{
			LikeNotify instance = new LikeNotify();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static LikeNotify DeserializeLength(Stream stream, int length)
		{
			LikeNotify instance = new LikeNotify();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		internal static LikeNotify Deserialize(byte[] buffer)
		{
			LikeNotify instance = new LikeNotify();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static LikeNotify Deserialize(byte[] buffer, LikeNotify instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static LikeNotify Deserialize(Stream stream, LikeNotify instance)
		{
			// Makes the list non-null before the loop, so a message with no Cl entries yields an
			// empty list rather than null.
			if(instance.Cl == null)
				instance.Cl = new List<uint>();
			while (true)
			{
				int field_number = stream.ReadByte();
				if (field_number == -1)
					break;
				switch (field_number)
				{
			    	// Only the one-element-per-key form with key 8 is matched; any other key for
			    	// field 1 goes to the skip path below.
			    	case 8:
					{
						instance.Cl.Add(Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
						continue;
					}
					
			    	case 18:
					{
						// ReadString reads a length-prefixed run of bytes; if Pic occurs more than
						// once, the last value wins.
						instance.Pic = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
		
		internal static LikeNotify DeserializeLengthDelimited(Stream stream, LikeNotify instance)
		{
			// DeserializeLength, which this method calls, repeats the list check and then finds
			// the list already set.
			if(instance.Cl == null)
				instance.Cl = new List<uint>();
			long length = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}
		
		
		internal static LikeNotify DeserializeLength(Stream stream, int length, LikeNotify instance)
		{
			if(instance.Cl == null)
				instance.Cl = new List<uint>();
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
						instance.Cl.Add(Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream));
						continue;
					}
					
			    	case 18:
					{
						instance.Pic = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
		
		internal static void Serialize(Stream stream, LikeNotify instance)
		{
			var msField = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// Example: Cl = [3, 200] writes 8, 3, then 8 followed by the two-byte varint for 200,
			// five bytes in all; a null or empty list writes nothing for field 1.
			if (instance.Cl != null) {
				foreach (uint cls in instance.Cl) {
					stream.WriteByte(8);
					Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, cls);
				}
			}
			// Pic is optional, so a null value is left out entirely, while an empty string is
			// still written under key 18.
			if(instance.Pic != null)
			{
				stream.WriteByte(18);
				Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Pic));
			}
	
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(LikeNotify instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		internal static void SerializeLengthDelimited(Stream stream, LikeNotify instance)
		{
			// Serialized to bytes first so that its byte count can be written ahead of it.
			var data = SerializeToBytes(instance);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
