/*
 * Reads and writes a control message in the protocol buffer wire format, with a nested Extra
 * message that holds a URL string and a reason number. Each reader walks the stream one key byte
 * at a time and matches known single-byte keys. It skips unknown fields through ProtocolParser, so
 * fields may arrive in any order and a repeated scalar keeps its last value. The three reader
 * forms differ only in where they stop: at end of stream, at a varint length prefix, or at a
 * length the caller gives. Serialize writes the fields in a fixed order and buffers each nested
 * message in a pooled MemoryStream so its byte length can be written before it.
 */
namespace Platforms.Douyin.Proto
{
	using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	
	/// <summary>
	/// Holds one decoded message. Common and ExtraField are nested messages and stay null when
	/// their fields are absent from the input, although Serialize rejects null for them and for
	/// Tips.
	/// </summary>
	public class ControlMessage
	{
		
		public ControlMessage()
		{
		}
		
		/// <summary>
		/// Stored as long but carried as an unsigned varint, so a negative value round-trips
		/// through the ulong casts as a ten-byte varint.
		/// </summary>
		private long _Action;
		public long Action
		{
			get { return _Action; }
			set { _Action = value; }
		}
		private Common _Common;
		public Common Common
		{
			get { return _Common; }
			set { _Common = value; }
		}
		private ControlMessage.Extra _ExtraField;
		public ControlMessage.Extra ExtraField
		{
			get { return _ExtraField; }
			set { _ExtraField = value; }
		}
		private string _Tips;
		public string Tips
		{
			get { return _Tips; }
			set { _Tips = value; }
		}
		
		/// <summary>
		/// Reads until the stream reports its end, so the stream must hold this one message and
		/// nothing after it.
		/// </summary>
		public static ControlMessage Deserialize(Stream stream)
		{
			ControlMessage instance = new ControlMessage();
			Deserialize(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// Expects a varint byte count before the message body and leaves the stream positioned
		/// just after that body.
		/// </summary>
		public static ControlMessage DeserializeLengthDelimited(Stream stream)
		{
			ControlMessage instance = new ControlMessage();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// The caller supplies the body length, for when the prefix has already been consumed or
		/// the length is known some other way.
		/// </summary>
		public static ControlMessage DeserializeLength(Stream stream, int length)
		{
			ControlMessage instance = new ControlMessage();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// Wraps the array in a MemoryStream and reads it to its end.
		/// </summary>
		public static ControlMessage Deserialize(byte[] buffer)
		{
			ControlMessage instance = new ControlMessage();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Merges into an existing instance: fields present in the buffer overwrite, absent ones
		/// keep their earlier values, and nested messages are filled in place rather than replaced.
		/// </summary>
		public static ControlMessage Deserialize(byte[] buffer, ControlMessage instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static ControlMessage Deserialize(Stream stream, ControlMessage instance)
		{
			// End of stream is the only normal exit here; a -1 from ReadByte between fields means
			// the message is complete.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				// A key byte is (field << 3) | wire type, so 16 is field 2 as a varint, and 10, 26
				// and 34 are fields 1, 3 and 4 as length-delimited data. Matching the whole byte
				// works because each of these keys fits in one varint byte.
				switch (keyByte)
				{
					case 16:
						
						// Read as ulong and then cast, so a wire value above long.MaxValue comes
						// out negative.
						instance.Action = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 10:
						// An existing Common is filled in place, so a second occurrence of field 1
						// merges into the first instead of discarding it.
						if (instance.Common == null)
							instance.Common = Proto.Common.DeserializeLengthDelimited(stream);
						else
							Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 34:
						if (instance.ExtraField == null)
							instance.ExtraField = ControlMessage.Extra.DeserializeLengthDelimited(stream);
						else
							ControlMessage.Extra.DeserializeLengthDelimited(stream, instance.ExtraField);
						continue;
					case 26:
						
						instance.Tips = ProtocolParser.ReadString(stream);
						continue;
					// Any other byte is decoded as a full key, possibly several bytes long. Field
					// number 0 never occurs in valid data and aborts the read; other unknown
					// fields are skipped according to their wire type.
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
		
		public static ControlMessage DeserializeLengthDelimited(Stream stream, ControlMessage instance)
		{
			// The prefix counts bytes from the current position, so adding Position turns it into
			// an absolute end offset. For example, a prefix of 12 that finishes reading at
			// position 40 gives a limit of 52. The stream must support Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Landing exactly on the limit ends the message. Going past it means a field ran
				// across the boundary, and the data is treated as malformed.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				// Inside a bounded body, running out of bytes before the limit is an error, unlike
				// the unbounded Deserialize.
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 16:
						
						instance.Action = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Proto.Common.DeserializeLengthDelimited(stream);
						else
							Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 34:
						if (instance.ExtraField == null)
							instance.ExtraField = ControlMessage.Extra.DeserializeLengthDelimited(stream);
						else
							ControlMessage.Extra.DeserializeLengthDelimited(stream, instance.ExtraField);
						continue;
					case 26:
						
						instance.Tips = ProtocolParser.ReadString(stream);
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
		
		public static ControlMessage DeserializeLength(Stream stream, int length, ControlMessage instance)
		{
			// Bounded the same way as DeserializeLengthDelimited, except the length comes from the
			// caller and no prefix is read.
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
					case 16:
						
						instance.Action = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 10:
						if (instance.Common == null)
							instance.Common = Proto.Common.DeserializeLengthDelimited(stream);
						else
							Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 34:
						if (instance.ExtraField == null)
							instance.ExtraField = ControlMessage.Extra.DeserializeLengthDelimited(stream);
						else
							ControlMessage.Extra.DeserializeLengthDelimited(stream, instance.ExtraField);
						continue;
					case 26:
						
						instance.Tips = ProtocolParser.ReadString(stream);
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
		
		public static void Serialize(Stream stream, ControlMessage instance)
		{
			// Borrows a scratch MemoryStream from the shared ProtocolParser pool. It is pushed
			// back at the end so later nested writes can reuse it.
			var msField = ProtocolParser.Stack.Pop();
			// Action goes out first as field 2 even though Common is field 1; the readers accept
			// fields in any order.
			stream.WriteByte((byte)16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Action);
			if (instance.Common == null)
				throw new ProtocolBufferException("Common is required by the proto specification.");
			stream.WriteByte((byte)10);
			// The scratch stream is cleared before each nested message, and the nested body is
			// written there first. Its length can then be written as the varint prefix ahead of
			// the copied body.
			msField.SetLength(0);
			Proto.Common.Serialize(msField, instance.Common);
			var bytes = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, bytes);
			msField.WriteTo(stream);
			if (instance.ExtraField == null)
				throw new ProtocolBufferException("ExtraField is required by the proto specification.");
			stream.WriteByte((byte)34);
			msField.SetLength(0);
			ControlMessage.Extra.Serialize(msField, instance.ExtraField);
			var bytes1 = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, bytes1);
			msField.WriteTo(stream);
			if (instance.Tips == null)
				throw new ProtocolBufferException("Tips is required by the proto specification.");
			stream.WriteByte((byte)26);
			// Tips is written as its UTF-8 bytes, and WriteBytes puts their count in front of
			// them.
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Tips));
			ProtocolParser.Stack.Push(msField);
		}
		
		public static byte[] SerializeToBytes(ControlMessage instance)
		{
			using (var stream = new MemoryStream())
			{
				Serialize(stream, instance);
				return stream.ToArray();
			}
		}
		
		/// <summary>
		/// Serializes to a temporary array first, so the exact byte count is known before the
		/// prefix is written. This is the layout DeserializeLengthDelimited reads back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, ControlMessage instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		
		/// <summary>
		/// Nested message carried in field 4 of ControlMessage. Its readers follow the same three
		/// stopping rules as the outer type.
		/// </summary>
		public class Extra
		{
			
			public Extra()
			{
			}
			
			private string _BanInfoUrl;
			public string BanInfoUrl
			{
				get { return _BanInfoUrl; }
				set { _BanInfoUrl = value; }
			}
			private long _ReasonNo;
			public long ReasonNo
			{
				get { return _ReasonNo; }
				set { _ReasonNo = value; }
			}
			
			public static Extra Deserialize(Stream stream)
			{
				Extra instance = new Extra();
				Deserialize(stream, instance);
				return instance;
			}
			
			public static Extra DeserializeLengthDelimited(Stream stream)
			{
				Extra instance = new Extra();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}
			
			public static Extra DeserializeLength(Stream stream, int length)
			{
				Extra instance = new Extra();
				DeserializeLength(stream, length, instance);
				return instance;
			}
			
			public static Extra Deserialize(byte[] buffer)
			{
				Extra instance = new Extra();
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			public static Extra Deserialize(byte[] buffer, Extra instance)
			{
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}
			
			public static Extra Deserialize(Stream stream, Extra instance)
			{
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						break;
					// Key 10 is field 1 as length-delimited data (BanInfoUrl), and key 16 is field
					// 2 as a varint (ReasonNo).
					switch (keyByte)
					{
						case 10:
							
							instance.BanInfoUrl = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							
							instance.ReasonNo = (long)ProtocolParser.ReadUInt64(stream);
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
			
			public static Extra DeserializeLengthDelimited(Stream stream, Extra instance)
			{
				// Converts the varint byte count into an absolute end offset, as in the outer
				// message's reader.
				long limit = ProtocolParser.ReadUInt32(stream);
				limit += stream.Position;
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
						case 10:
							
							instance.BanInfoUrl = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							
							instance.ReasonNo = (long)ProtocolParser.ReadUInt64(stream);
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
			
			public static Extra DeserializeLength(Stream stream, int length, Extra instance)
			{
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
						case 10:
							
							instance.BanInfoUrl = ProtocolParser.ReadString(stream);
							continue;
						case 16:
							
							instance.ReasonNo = (long)ProtocolParser.ReadUInt64(stream);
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
			
			public static void Serialize(Stream stream, Extra instance)
			{
				// The scratch stream is popped and returned unused because Extra has no nested
				// messages. BanInfoUrl must be non-null, while ReasonNo is always written,
				// including zero.
				var msField = ProtocolParser.Stack.Pop();
				if (instance.BanInfoUrl == null)
					throw new ProtocolBufferException("BanInfoUrl is required by the proto specification.");
				stream.WriteByte((byte)10);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.BanInfoUrl));
				stream.WriteByte((byte)16);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.ReasonNo);
				ProtocolParser.Stack.Push(msField);
			}
			
			public static byte[] SerializeToBytes(Extra instance)
			{
				using (var stream = new MemoryStream())
				{
					Serialize(stream, instance);
					return stream.ToArray();
				}
			}
			
			public static void SerializeLengthDelimited(Stream stream, Extra instance)
			{
				var data = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)data.Length);
				stream.Write(data, 0, data.Length);
			}
		}
	
	}
	
}
