/*
 * Converts a message carrying a single count, Num, to and from protocol buffers, where Num is an
 * unsigned varint under key 8 (field 1). Deserialization reads either until the stream ends or up
 * to a byte limit taken from the stream's Position, and it skips any field it does not know.
 * Serialization always writes the key and the value, so a Num of 0 still produces two bytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
namespace Platforms.Yingke.InkeMessage {
	//Class data in .proto file
	//<pre>
	//message OnlineUsersNotify {
	//</pre>
	internal class OnlineUsersNotify {
		/// <summary>
		/// Marked optional in the proto but held as a plain uint, so an absent field leaves 0 (or
		/// the instance's earlier value), which cannot be told apart from an explicit 0.
		/// </summary>
		public uint  Num { get; set; }
		//<pre>
		//	optional uint32 Num = 1;
		//</pre>
		
		//<pre>
		//}
		//</pre>
		
		
		internal static OnlineUsersNotify Deserialize(Stream stream)
		{
			OnlineUsersNotify instance = new OnlineUsersNotify();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static OnlineUsersNotify DeserializeLengthDelimited(Stream stream)
		{
			OnlineUsersNotify instance = new OnlineUsersNotify();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static OnlineUsersNotify DeserializeLength(Stream stream, int length)
		{
			OnlineUsersNotify instance = new OnlineUsersNotify();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		internal static OnlineUsersNotify Deserialize(byte[] buffer)
		{
			OnlineUsersNotify instance = new OnlineUsersNotify();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static OnlineUsersNotify Deserialize(byte[] buffer, OnlineUsersNotify instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// With an empty stream the loop ends at once and the instance comes back unchanged.
		/// </summary>
		internal static OnlineUsersNotify Deserialize(Stream stream, OnlineUsersNotify instance)
		{
			while (true)
			{
				int field_number = stream.ReadByte();
				if (field_number == -1)
					break;
				switch (field_number)
				{
			    	case 8:
					{
						instance.Num = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
				}
				
				// Unknown keys, including the multi-byte keys of fields above 15, are read in full
				// and their values skipped, so later keys stay aligned.
				var key = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)field_number, stream);
				if (key.Field == 0)
					throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}
			
			return instance;
		}
		
		internal static OnlineUsersNotify DeserializeLengthDelimited(Stream stream, OnlineUsersNotify instance)
		{
			// Reads the varint byte count that comes before the message, then parses exactly that
			// many bytes.
			long length = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}
		
		
		internal static OnlineUsersNotify DeserializeLength(Stream stream, int length, OnlineUsersNotify instance)
		{
			// Example: at Position 10 with length 2 the limit is 12. Key 8 and a one-byte Num end
			// exactly at 12, and the loop stops. A Num of 300 needs two bytes, reaches 13 and
			// raises Read past max limit.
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
						instance.Num = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
		
		internal static void Serialize(Stream stream, OnlineUsersNotify instance)
		{
			var msField = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// Written every time; when Num is below 128 the output is exactly the two bytes 8 and
			// Num.
			stream.WriteByte(8);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Num);
	
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(OnlineUsersNotify instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		internal static void SerializeLengthDelimited(Stream stream, OnlineUsersNotify instance)
		{
			// Example: Num 5 serializes to 2 bytes, so the stream receives 2, 8, 5.
			var data = SerializeToBytes(instance);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
