using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
	/// <summary>
	/// Chat entry in a room's feed. Every reference field is required when writing. On read, fields
	/// that are absent stay null or false.
	/// </summary>
	public class ChatMessage
	{		
		public Platforms.Douyin.Proto.Image BackgroundImage { get; set; }
		public Platforms.Douyin.Proto.Common Common { get; set; }
		public string Content { get; set; }
		public Platforms.Douyin.Proto.User User { get; set; }		
		public bool VisibleToSender { get; set; }
		
		public static Platforms.Douyin.Proto.ChatMessage Deserialize(Stream stream)
		{
			var instance = new Platforms.Douyin.Proto.ChatMessage();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static Platforms.Douyin.Proto.ChatMessage DeserializeLengthDelimited(Stream stream)
		{
			var instance = new Platforms.Douyin.Proto.ChatMessage();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static Platforms.Douyin.Proto.ChatMessage DeserializeLength(Stream stream, int length)
		{
			var instance = new Platforms.Douyin.Proto.ChatMessage();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static Platforms.Douyin.Proto.ChatMessage Deserialize(byte[] buffer)
		{
			var instance = new Platforms.Douyin.Proto.ChatMessage();
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Parses into the given instance, so fields already set and not present in buffer keep
		/// their values.
		/// </summary>
		public static Platforms.Douyin.Proto.ChatMessage Deserialize(byte[] buffer, Platforms.Douyin.Proto.ChatMessage instance)
		{
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
	
		/// <summary>
		/// Reads keys until the stream ends, so the stream must hold exactly one message. Use
		/// DeserializeLengthDelimited or DeserializeLength when more data follows. Fields may
		/// arrive in any order, and a repeated scalar keeps the last value read.
		/// </summary>
		public static Platforms.Douyin.Proto.ChatMessage Deserialize(Stream stream, Platforms.Douyin.Proto.ChatMessage instance)
		{
			while(true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Each case is a whole key byte, (field << 3) | wire type. 42 = 5 << 3 | 2, 10 = 1
				// << 3 | 2, 26 = 3 << 3 | 2 and 18 = 2 << 3 | 2 are length-delimited. 32 = 4 << 3
				// | 0 is a varint.
				switch (keyByte)
				{
					case 42:
						// A repeated nested message is merged into the existing object rather than
						// replacing it, following protobuf merge rules.
						if (instance.BackgroundImage == null)
							instance.BackgroundImage = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.BackgroundImage);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 26:
						instance.Content = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 18:
						if (instance.User == null)
							instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
						continue;
					case 32:
						instance.VisibleToSender = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
						continue;
					// Multi-byte keys (field numbers 16 and up) land here and are skipped. So does
					// a known field arriving with an unexpected wire type. Unknown fields
					// therefore do not stop parsing.
					default:
						var key = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							// Protobuf never uses field number 0, so it signals a misaligned
							// stream.
							case 0:
								throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						break;
				}
			}

			
			return instance;
		}
	
		/// <summary>
		/// The stream must support Position. Ending before the limit throws EndOfStreamException.
		/// Overrunning the limit throws.
		/// </summary>
		public static Platforms.Douyin.Proto.ChatMessage DeserializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.ChatMessage instance)
		{
			long length = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			// Turns the prefix into an absolute end position, e.g. prefix 12 read at Position 100
			// gives 112. It is a long, so the sum cannot overflow int.
			length += stream.Position;
			while(true)
			{
                if (stream.Position < length) {
                   
                } else if (stream.Position == length)
                    break;
                else
                    throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 42:
						if (instance.BackgroundImage == null)
							instance.BackgroundImage = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.BackgroundImage);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 26:
						instance.Content = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 18:
						if (instance.User == null)
							instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
						continue;
					case 32:
						instance.VisibleToSender = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
						continue;
					default:
						var key = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							case 0:
								throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						break;
				}
			}
			
			return instance;
		}
		
		/// <summary>
		/// Same loop as DeserializeLengthDelimited, but the caller supplies the byte count instead
		/// of a prefix.
		/// </summary>
		public static Platforms.Douyin.Proto.ChatMessage DeserializeLength(Stream stream, int length, Platforms.Douyin.Proto.ChatMessage instance)
		{
			var limit = stream.Position + length;
			while(true)
			{
                if (stream.Position < limit) {
                   
                } else if (stream.Position == limit)
                    break;
                else
                    throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 42:
						if (instance.BackgroundImage == null)
							instance.BackgroundImage = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.BackgroundImage);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 26:
						instance.Content = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 18:
						if (instance.User == null)
							instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
						continue;
					case 32:
						instance.VisibleToSender = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
						continue;
					default:
						var key = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							case 0:
								throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						break;
				}
			}
			
			return instance;
		}

		/// <summary>
		/// Fields are written in the order 5, 1, 3, 2, 4, and readers match by key, not position. A
		/// null required field throws after earlier fields are already on stream, leaving partial
		/// output.
		/// </summary>
		public static void Serialize(Stream stream, Platforms.Douyin.Proto.ChatMessage instance)
		{
			// Scratch buffer from the shared pool. Each nested message is written here first,
			// because its byte length must precede it on the wire.
			var ms = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			if (instance.BackgroundImage == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("BackgroundImage is required by the proto specification.");
			stream.WriteByte(42);
			// Drops whatever the previous nested message left in the scratch buffer. Without this
			// the length and body would include stale bytes.
			ms.SetLength(0);
			Platforms.Douyin.Proto.Image.Serialize(ms, instance.BackgroundImage);
			uint backgroundImageLength = (uint)ms.Length;
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, backgroundImageLength);
			ms.WriteTo(stream);
			if (instance.Common == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Common is required by the proto specification.");
			stream.WriteByte(10);
			ms.SetLength(0);
			Platforms.Douyin.Proto.Common.Serialize(ms, instance.Common);
			uint commonLength = (uint)ms.Length;
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, commonLength);
			ms.WriteTo(stream);
			if (instance.Content == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Content is required by the proto specification.");
			stream.WriteByte(26);
			// Key 26 is length-delimited, so the varint length written ahead counts UTF-8 bytes,
			// not characters.
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Content));
			if (instance.User == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("User is required by the proto specification.");
			stream.WriteByte(18);
			ms.SetLength(0);
			Platforms.Douyin.Proto.User.Serialize(ms, instance.User);
			uint userLength = (uint)ms.Length;
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, userLength);
			ms.WriteTo(stream);
			// Written even when false, since no field here is skipped for holding its default.
			stream.WriteByte(32);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.VisibleToSender);
			// Returns the scratch buffer to the pool for the next Serialize call.
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(Platforms.Douyin.Proto.ChatMessage instance)
		{
			using (var ms = new MemoryStream())
			{
				Platforms.Douyin.Proto.ChatMessage.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes to an array first, because the length prefix must be known before the body is
		/// written.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.ChatMessage instance)
		{			
			var data = Platforms.Douyin.Proto.ChatMessage.SerializeToBytes(instance);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}	
}
