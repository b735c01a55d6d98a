/*
 * Reads and writes a protobuf-encoded message of ten fields: two strings, a nested SimpleUserInfo,
 * several unsigned numbers, a flag and a cover-type enum. Three stream readers share the same
 * key-byte dispatch and differ only in their stop condition: end of stream, a varint length
 * prefix, or a length from the caller. The nested author is handed to SimpleUserInfo's
 * length-delimited reader and writer. Serialize borrows a scratch MemoryStream from
 * ProtocolParser.Stack only to measure the author's encoded size, and returns it at the end. The
 * byte-array helpers wrap these stream methods.
 */
using System.IO;


namespace Platforms.Kuaishou.KuaishouMessage
{
	public class WebRedPackInfo
	{
		
		
		public string Id
		{
			get;
			set;
		}
		
		/// <summary>
		/// Field 2. If it is already set when another occurrence is read, the new data is merged
		/// into the existing object rather than replacing it.
		/// </summary>
		public SimpleUserInfo Author
		{
			get;
			set;
		}
		
		public ulong Balance
		{
			get;
			set;
		}
		
		public ulong OpenTime
		{
			get;
			set;
		}
		
		public ulong CurrentTime
		{
			get;
			set;
		}
		
		public string GrabToken
		{
			get;
			set;
		}
		
		public bool NeedSendRequest
		{
			get;
			set;
		}
		
		public ulong RequestDelayMillis
		{
			get;
			set;
		}
		
		public ulong LuckiestDelayMillis
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reset to UNKNOWN_COVER_TYPE at the start of every deserialization, so a message without
		/// field 10 yields that value even on a reused instance.
		/// </summary>
		public WebRedPackCoverType CoverType
		{
			get;
			set;
		}


		public static WebRedPackInfo Deserialize(System.IO.Stream stream)
		{
			WebRedPackInfo instance = new WebRedPackInfo();
			WebRedPackInfo.Deserialize(stream, instance);
			return instance;
		}

		public static WebRedPackInfo DeserializeLengthDelimited(System.IO.Stream stream)
		{
			WebRedPackInfo instance = new WebRedPackInfo();
			WebRedPackInfo.DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static WebRedPackInfo DeserializeLength(System.IO.Stream stream, int length)
		{
			WebRedPackInfo instance = new WebRedPackInfo();
			WebRedPackInfo.DeserializeLength(stream, length, instance);
			return instance;
		}

		/// <summary>
		/// The array is wrapped in a MemoryStream and read to its end with no length prefix.
		/// </summary>
		public static WebRedPackInfo Deserialize(byte[] buffer)
		{
			WebRedPackInfo instance = new WebRedPackInfo();
			using (var ms = new MemoryStream(buffer))
				WebRedPackInfo.Deserialize(ms, instance);
			return instance;
		}

		public static WebRedPackInfo Deserialize(byte[] buffer, WebRedPackInfo instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must hold exactly one message. A field
		/// that appears twice keeps its last value, except Author, which is merged.
		/// </summary>
		public static WebRedPackInfo Deserialize(System.IO.Stream stream, WebRedPackInfo instance)
		{
			// Only CoverType is reset here. The other numbers, strings and the flag keep their
			// previous values on a reused instance when the new message omits them.
			instance.CoverType = WebRedPackCoverType.UNKNOWN_COVER_TYPE;
			while (true)
			{
				int b = stream.ReadByte();
				if (b == -1)
				{
					break;
				}
				// Key bytes encode field * 8 + wire type. 10 and 18 are fields 1 and 2,
				// length-delimited. 24, 32 and 40 are fields 3 to 5 as varints. 50 is field 6,
				// length-delimited (6*8+2). 56, 64, 72 and 80 are fields 7 to 10 as varints.
				switch (b)
				{
					case 10:
					instance.Id = ProtocolParser.ReadString(stream);
					
					break;
				case 18:
					// The first occurrence creates a new author. A later one fills the existing
					// object through the instance overload, which matches protobuf's merge rule
					// for nested messages.
					if (instance.Author == null)
						instance.Author = KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream);
					else
						KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream, instance.Author);
					break;
				case 24:
					instance.Balance = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 32:
					instance.OpenTime = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 40:
					instance.CurrentTime = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 50:
					instance.GrabToken = ProtocolParser.ReadString(stream);
					
					break;
				case 56:
					instance.NeedSendRequest = ProtocolParser.ReadBool(stream);
					
					break;
				case 64:
					instance.RequestDelayMillis = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 72:
					instance.LuckiestDelayMillis = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 80:
					// The varint is cast straight to the enum, so a number the enum does not name
					// is kept as a raw value instead of causing an error.
					instance.CoverType = (WebRedPackCoverType) ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						// Bytes not matched above begin a key that may span several bytes. ReadKey
						// completes it and SkipKey steps over its value, so unknown fields are
						// dropped. Field 0 is invalid in protobuf and ends the read with an
						// exception.
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static WebRedPackInfo DeserializeLengthDelimited(System.IO.Stream stream, WebRedPackInfo instance)
		{
			instance.CoverType = WebRedPackCoverType.UNKNOWN_COVER_TYPE;
			// Turns the varint byte count into an absolute end offset. Example: a prefix of 40
			// followed by Position 3 gives an end of 43. This needs a stream that reports
			// Position.
			long length = ProtocolParser.ReadUInt32(stream);
			length += stream.Position;
			while (stream.Position < length)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					instance.Id = ProtocolParser.ReadString(stream);
					
					break;
				case 18:
					if (instance.Author == null)
						instance.Author = KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream);
					else
						KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream, instance.Author);
					break;
				case 24:
					instance.Balance = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 32:
					instance.OpenTime = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 40:
					instance.CurrentTime = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 50:
					instance.GrabToken = ProtocolParser.ReadString(stream);
					
					break;
				case 56:
					instance.NeedSendRequest = ProtocolParser.ReadBool(stream);
					
					break;
				case 64:
					instance.RequestDelayMillis = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 72:
					instance.LuckiestDelayMillis = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 80:
					instance.CoverType = (WebRedPackCoverType) ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
					ProtocolParser.SkipKey(stream, key);
					break;
				}
			}
			// Catches a field whose encoded value ran past the declared end, which would otherwise
			// have consumed bytes belonging to the next message.
			if (stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static WebRedPackInfo DeserializeLength(System.IO.Stream stream, int length, WebRedPackInfo instance)
		{
			instance.CoverType = WebRedPackCoverType.UNKNOWN_COVER_TYPE;
			// The byte count comes from the caller, so no prefix is read. Otherwise this is the
			// same loop as the length-delimited version.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					instance.Id = ProtocolParser.ReadString(stream);
					
					break;
				case 18:
					if (instance.Author == null)
						instance.Author = KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream);
					else
						KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream, instance.Author);
					break;
				case 24:
					instance.Balance = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 32:
					instance.OpenTime = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 40:
					instance.CurrentTime = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 50:
					instance.GrabToken = ProtocolParser.ReadString(stream);
					
					break;
				case 56:
					instance.NeedSendRequest = ProtocolParser.ReadBool(stream);
					
					break;
				case 64:
					instance.RequestDelayMillis = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 72:
					instance.LuckiestDelayMillis = ProtocolParser.ReadUInt64(stream);
					
					break;
				case 80:
					instance.CoverType = (WebRedPackCoverType) ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
					ProtocolParser.SkipKey(stream, key);
					break;
				}
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static void Serialize(System.IO.Stream stream, WebRedPackInfo instance)
		{
			// The scratch buffer is used only for Author, whose size has to be known before its
			// length prefix is written. It is pushed back after the last field.
			MemoryStream memoryStream = Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			if (instance.Id != null)
			{
				stream.WriteByte(10);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Id));
			}
			// Null strings and a null Author are left out. An empty string is still written with a
			// zero length.
			if (instance.Author != null)
			{
				stream.WriteByte(18);
				memoryStream.SetLength(0L);
				Platforms.Kuaishou.KuaishouMessage.SimpleUserInfo.Serialize(memoryStream, instance.Author);
				uint length = (uint) memoryStream.Length;
				
				ProtocolParser.WriteUInt32(stream, length);
				memoryStream.WriteTo(stream);
			}
			// The numbers, the flag and the enum are written every time, zero and false included.
			// Every serialized message therefore carries fields 3 to 5 and 7 to 10.
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, instance.Balance);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, instance.OpenTime);
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, instance.CurrentTime);
			if (instance.GrabToken != null)
			{
				stream.WriteByte(50);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.GrabToken));
			}
			stream.WriteByte(56);
			ProtocolParser.WriteBool(stream, instance.NeedSendRequest);
			stream.WriteByte(64);
			ProtocolParser.WriteUInt64(stream, instance.RequestDelayMillis);
			stream.WriteByte(72);
			ProtocolParser.WriteUInt64(stream, instance.LuckiestDelayMillis);
			stream.WriteByte(80);
			// The enum is widened to ulong and written as a varint, matching the cast on the read
			// side.
			ProtocolParser.WriteUInt64(stream, (ulong) instance.CoverType);
			ProtocolParser.Stack.Push(memoryStream);
		}
		
		/// <summary>
		/// Uses a fresh MemoryStream and returns its contents as an array, with no length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(WebRedPackInfo instance)
		{
			using (var ms = new MemoryStream())
			{
				Platforms.Kuaishou.KuaishouMessage.WebRedPackInfo.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes the varint byte count and then the body. This is the layout that
		/// DeserializeLengthDelimited expects, and the one SCWebLiveWatchingUsers uses for each
		/// list entry.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, WebRedPackInfo instance)
		{
			byte[] bytes = Platforms.Kuaishou.KuaishouMessage.WebRedPackInfo.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
