/*
 * Reads and writes a message in the protocol buffer wire format. It carries three numeric varint
 * fields, an Icon string, and nested Common and User messages. The readers scan key bytes, merge
 * nested messages into any instance already present, and skip unknown fields. They stop at end of
 * stream, at a varint length prefix, or at a caller-given length. Serialize writes every field in
 * a fixed order that does not follow field numbers, and uses a pooled scratch stream to measure
 * each nested message before writing its length and body.
 */
namespace Platforms.Douyin.Proto
{
	using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	
	/// <summary>
	/// Holds one decoded message. Reference fields stay null when absent from the input, but
	/// Serialize requires Common, Icon and User to be set.
	/// </summary>
	public class DiggMessage
	{
		
		public DiggMessage()
		{
		}
		
		private long _Color;
		public long Color
		{
			get { return _Color; }
			set { _Color = value; }
		}
		private Common _Common;
		public Common Common
		{
			get { return _Common; }
			set { _Common = value; }
		}
		private long _DiggCount;
		public long DiggCount
		{
			get { return _DiggCount; }
			set { _DiggCount = value; }
		}
		private long _Duration;
		public long Duration
		{
			get { return _Duration; }
			set { _Duration = value; }
		}
		private string _Icon;
		public string Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private User _User;
		public User User
		{
			get { return _User; }
			set { _User = value; }
		}
		
		/// <summary>
		/// Reads to end of stream, so the stream must contain only this message.
		/// </summary>
		public static DiggMessage Deserialize(Stream stream)
		{
			DiggMessage instance = new DiggMessage();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static DiggMessage DeserializeLengthDelimited(Stream stream)
		{
			DiggMessage instance = new DiggMessage();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static DiggMessage DeserializeLength(Stream stream, int length)
		{
			DiggMessage instance = new DiggMessage();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static DiggMessage Deserialize(byte[] buffer)
		{
			DiggMessage instance = new DiggMessage();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Merges the buffer into an existing instance; fields absent from the buffer keep their
		/// earlier values.
		/// </summary>
		public static DiggMessage Deserialize(byte[] buffer, DiggMessage instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static DiggMessage Deserialize(Stream stream, DiggMessage instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				// A key byte is (field << 3) | wire type. Keys 10 and 42 are fields 1 and 5 as
				// nested messages, 16, 24 and 32 are fields 2, 3 and 4 as varints, and 50 is field
				// 6 as a string.
				switch (keyByte)
				{
					case 32:
						
						// Casting from ulong turns a wire value above long.MaxValue into a
						// negative number.
						instance.Color = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Proto.Common.DeserializeLengthDelimited(stream);
						else
							Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 16:
						
						instance.DiggCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						
						instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						
						instance.Icon = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						// An existing User is merged into rather than replaced, so repeated field
						// 5 data accumulates in one object.
						if (instance.User == null)
							instance.User = Proto.User.DeserializeLengthDelimited(stream);
						else
							Proto.User.DeserializeLengthDelimited(stream, instance.User);
						continue;
					// Unknown keys, including multi-byte ones, are skipped by wire type. Field 0
					// cannot occur in valid data and aborts the read.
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
			return instance;
		}
		
		public static DiggMessage DeserializeLengthDelimited(Stream stream, DiggMessage instance)
		{
			// Turns the varint byte count into an absolute end offset. For example, a prefix of 30
			// that finishes reading at position 5 gives a limit of 35. The stream must support
			// Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Stopping exactly on the limit is the normal end. Passing it means the last field
				// overran the body.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				// Running out of bytes before the limit is an error, unlike the unbounded
				// Deserialize.
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 32:
						
						instance.Color = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Proto.Common.DeserializeLengthDelimited(stream);
						else
							Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 16:
						
						instance.DiggCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						
						instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						
						instance.Icon = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						if (instance.User == null)
							instance.User = Proto.User.DeserializeLengthDelimited(stream);
						else
							Proto.User.DeserializeLengthDelimited(stream, instance.User);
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
			return instance;
		}
		
		public static DiggMessage DeserializeLength(Stream stream, int length, DiggMessage instance)
		{
			// The length comes from the caller, so no prefix is read.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 32:
						
						instance.Color = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Proto.Common.DeserializeLengthDelimited(stream);
						else
							Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 16:
						
						instance.DiggCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						
						instance.Duration = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						
						instance.Icon = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						if (instance.User == null)
							instance.User = Proto.User.DeserializeLengthDelimited(stream);
						else
							Proto.User.DeserializeLengthDelimited(stream, instance.User);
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
			return instance;
		}
		
		public static void Serialize(Stream stream, DiggMessage instance)
		{
			// Borrows a scratch stream for nested messages and returns it to the pool at the end.
			var msField = ProtocolParser.Stack.Pop();
			// Color, field 4, is written first. The write order does not follow field numbers,
			// which the readers accept.
			stream.WriteByte((byte)32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
			if (instance.Common == null)
				throw new ProtocolBufferException("Common is required by the proto specification.");
			stream.WriteByte((byte)10);
			// The scratch stream is cleared and filled with the nested body. Its length is then
			// written as the prefix before the body is copied out.
			msField.SetLength(0);
			Proto.Common.Serialize(msField, instance.Common);
			var bytes = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, bytes);
			msField.WriteTo(stream);
			stream.WriteByte((byte)16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.DiggCount);
			stream.WriteByte((byte)24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Duration);
			// Checked only at this point, so a null Icon fails after the Color, Common, DiggCount
			// and Duration bytes are already in the stream.
			if (instance.Icon == null)
				throw new ProtocolBufferException("Icon is required by the proto specification.");
			stream.WriteByte((byte)50);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Icon));
			if (instance.User == null)
				throw new ProtocolBufferException("User is required by the proto specification.");
			stream.WriteByte((byte)42);
			// Cleared again because the scratch stream still holds Common's bytes.
			msField.SetLength(0);
			Proto.User.Serialize(msField, instance.User);
			var bytes1 = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, bytes1);
			msField.WriteTo(stream);
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(DiggMessage instance)
		{
			using (var stream = new MemoryStream())
			{
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}
		
		/// <summary>
		/// The prefix is taken from the fully serialized array, matching what
		/// DeserializeLengthDelimited expects.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, DiggMessage instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	
	}
	
}
