/*
 * Converts a user record to and from protocol buffers. It holds two strings, Nick under key 10 and
 * Ptr under key 18 (fields 1 and 2, length-delimited), and an unsigned varint Level under key 24
 * (field 3). Reading goes through either the read-to-end loop or the Position-limited loop and
 * skips unknown fields. It does not check that the required fields arrived, so a missing string
 * stays null. Serialize enforces the requirement on writing by throwing when Nick or Ptr is null,
 * and the byte-array and length-prefixed forms build on Serialize.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
namespace Platforms.Yingke.InkeMessage {
	//Class data in .proto file
	//<pre>
	//message UserInfo {
	//</pre>
	internal class UserInfo {
		/// <summary>
		/// Stays null until a key 10 field is read, and Serialize refuses a null value.
		/// </summary>
		public string  Nick { get; set; }
		//<pre>
		//	required string Nick = 1;
		//</pre>
		
		public string  Ptr { get; set; }
		//<pre>
		//	required string Ptr = 2;
		//</pre>
		
		public uint  Level { get; set; }
		//<pre>
		//	required uint32 Level = 3;
		//</pre>
		
		//<pre>
		//}
		//</pre>
		
		
		internal static UserInfo Deserialize(Stream stream)
		{
			UserInfo instance = new UserInfo();
			Deserialize(stream, instance);
			return instance;
		}
		
		internal static UserInfo DeserializeLengthDelimited(Stream stream)
		{
			UserInfo instance = new UserInfo();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		internal static UserInfo DeserializeLength(Stream stream, int length)
		{
			UserInfo instance = new UserInfo();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		internal static UserInfo Deserialize(byte[] buffer)
		{
			UserInfo instance = new UserInfo();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		internal static UserInfo Deserialize(byte[] buffer, UserInfo instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Keys 10 and 18 carry a length followed by the string bytes, while key 24 carries a bare
		/// varint.
		/// </summary>
		internal static UserInfo Deserialize(Stream stream, UserInfo instance)
		{
			while (true)
			{
				int field_number = stream.ReadByte();
				if (field_number == -1)
					break;
				switch (field_number)
				{
			    	case 10:
					{
						instance.Nick = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					}
					
			    	case 18:
					{
						instance.Ptr = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					}
					
			    	case 24:
					{
						instance.Level = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					}
				}
				
				// A byte other than the three known keys begins an unknown field's key; the key is
				// read in full and its value is skipped.
				var key = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)field_number, stream);
				if (key.Field == 0)
					throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
			}
			
			return instance;
		}
		
		internal static UserInfo DeserializeLengthDelimited(Stream stream, UserInfo instance)
		{
			long length = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}
		
		
		/// <summary>
		/// The limit is checked before each key, so the message must end exactly on a field
		/// boundary at Position + length.
		/// </summary>
		internal static UserInfo DeserializeLength(Stream stream, int length, UserInfo instance)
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
			    	case 10:
					{
						instance.Nick = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					}
					
			    	case 18:
					{
						instance.Ptr = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					}
					
			    	case 24:
					{
						instance.Level = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
		
		internal static void Serialize(Stream stream, UserInfo instance)
		{
			var msField = Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// The checks run one field at a time as writing goes on, so a null Ptr is found only
			// after Nick has already been written to the stream.
			if(instance.Nick == null)
				throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Nick is required by the proto specification.");
			stream.WriteByte(10);
			// Strings are written as UTF-8 bytes, and the length before them counts bytes, not
			// characters: three characters of three UTF-8 bytes each get length 9.
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Nick));
	
			if(instance.Ptr == null)
				throw new Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Ptr is required by the proto specification.");
			stream.WriteByte(18);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Ptr));
	
			// Level cannot be null and is written even when it is 0.
			stream.WriteByte(24);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Level);
	
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}
		
		internal static byte[] SerializeToBytes(UserInfo instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		internal static void SerializeLengthDelimited(Stream stream, UserInfo instance)
		{
			// Example: Nick ab, Ptr c and Level 1 serialize to 10, 2, a, b, 18, 1, c, 24, 1, which
			// is 9 bytes, so the stream gets 9 followed by those bytes.
			var data = SerializeToBytes(instance);
			Platforms.Yingke.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
