using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
	/// <summary>
	/// Metadata shared by feed messages. Method, Describe and DisplayText are required when
	/// writing. The numeric and bool fields are always written, zero and false included.
	/// </summary>
	public class Common
	{		
		public string Method { get; set; }		
		public long MsgId { get; set; }		
		public long RoomId { get; set; }		
		public long CreateTime { get; set; }		
		public int Monitor { get; set; }		
		public bool IsShowMsg { get; set; }		
		public string Describe { get; set; }		
		public Platforms.Douyin.Proto.Text DisplayText { get; set; }
		
		public static Platforms.Douyin.Proto.Common Deserialize(Stream stream)
		{
			var instance = new Platforms.Douyin.Proto.Common();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static Platforms.Douyin.Proto.Common DeserializeLengthDelimited(Stream stream)
		{
			var instance = new Platforms.Douyin.Proto.Common();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static Platforms.Douyin.Proto.Common DeserializeLength(Stream stream, int length)
		{
			var instance = new Platforms.Douyin.Proto.Common();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static Platforms.Douyin.Proto.Common Deserialize(byte[] buffer)
		{
			var instance = new Platforms.Douyin.Proto.Common();
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Parses into the given instance, so fields absent from buffer keep their current values.
		/// </summary>
		public static Platforms.Douyin.Proto.Common Deserialize(byte[] buffer, Platforms.Douyin.Proto.Common instance)
		{
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
	
		/// <summary>
		/// Reads to end of stream, so the stream must contain only this message.
		/// </summary>
		public static Platforms.Douyin.Proto.Common Deserialize(Stream stream, Platforms.Douyin.Proto.Common instance)
		{
			while(true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				// Keys 10, 58 and 66 are fields 1, 7 and 8 with wire type 2. Keys 16, 24, 32, 40
				// and 48 are fields 2 to 6 as varints, e.g. 40 = 5 << 3 | 0.
				switch (keyByte)
				{
					case 10:
						instance.Method = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 16:
						// Varints are decoded unsigned and then cast, so a value above
						// long.MaxValue comes back negative.
						instance.MsgId = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.RoomId = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.CreateTime = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						// The truncating cast undoes the sign extension done on write. For
						// example, Monitor -1 goes out as 0xFFFFFFFFFFFFFFFF in ten varint bytes
						// and comes back as -1.
						instance.Monitor = (int)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						instance.IsShowMsg = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
						continue;
					case 58:
						instance.Describe = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					// A repeated DisplayText is merged into the existing object instead of
					// replacing it.
					case 66:
						if (instance.DisplayText == null)
							instance.DisplayText = Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream, instance.DisplayText);
						continue;
					// Multi-byte keys, unknown fields and known fields with an unexpected wire
					// type are skipped here.
					default:
						var key = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch(key.Field)
						{
							// Field number 0 is never valid, so the stream is out of step.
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
		/// Reads a varint length, then parses until Position reaches the end it marks. The stream
		/// must support Position. Early end of stream throws EndOfStreamException, and overrunning
		/// the end throws.
		/// </summary>
		public static Platforms.Douyin.Proto.Common DeserializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.Common instance)
		{
			long length = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			// Converts the length to an absolute end, e.g. prefix 30 at Position 8 gives 38.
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
					case 10:
						instance.Method = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 16:
						instance.MsgId = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.RoomId = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.CreateTime = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.Monitor = (int)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						instance.IsShowMsg = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
						continue;
					case 58:
						instance.Describe = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 66:
						if (instance.DisplayText == null)
							instance.DisplayText = Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream, instance.DisplayText);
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
		/// Like DeserializeLengthDelimited, but the caller gives the byte count.
		/// </summary>
		public static Platforms.Douyin.Proto.Common DeserializeLength(Stream stream, int length, Platforms.Douyin.Proto.Common instance)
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
					case 10:
						instance.Method = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 16:
						instance.MsgId = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.RoomId = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.CreateTime = (long)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.Monitor = (int)Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						instance.IsShowMsg = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
						continue;
					case 58:
						instance.Describe = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						continue;
					case 66:
						if (instance.DisplayText == null)
							instance.DisplayText = Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream, instance.DisplayText);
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
		/// Writes fields 1 to 8 in number order. A null Method, Describe or DisplayText throws
		/// after any earlier fields are on stream.
		/// </summary>
		public static void Serialize(Stream stream, Platforms.Douyin.Proto.Common instance)
		{
			// The scratch buffer is only needed for DisplayText, whose length must be known before
			// it is written.
			var ms = Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			if (instance.Method == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Method is required by the proto specification.");
			stream.WriteByte(10);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Method));
			stream.WriteByte(16);
			// Negative ids are cast to ulong and become ten-byte varints, and the read side casts
			// them back.
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.MsgId);
			stream.WriteByte(24);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.RoomId);
			stream.WriteByte(32);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CreateTime);
			stream.WriteByte(40);
			// An int cast to ulong is sign-extended, so a negative Monitor takes ten bytes on the
			// wire.
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Monitor);
			stream.WriteByte(48);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsShowMsg);
			if (instance.Describe == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Describe is required by the proto specification.");
			stream.WriteByte(58);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Describe));
			if (instance.DisplayText == null)
				throw new Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("DisplayText is required by the proto specification.");
			stream.WriteByte(66);
			ms.SetLength(0);
			Platforms.Douyin.Proto.Text.Serialize(ms, instance.DisplayText);
			uint displayTextLength = (uint)ms.Length;
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, displayTextLength);
			ms.WriteTo(stream);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(Platforms.Douyin.Proto.Common instance)
		{
			using (var ms = new MemoryStream())
			{
				Platforms.Douyin.Proto.Common.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Builds the full byte array first, since the prefix is its length.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.Common instance)
		{			
			var data = Platforms.Douyin.Proto.Common.SerializeToBytes(instance);
			Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}	
}
