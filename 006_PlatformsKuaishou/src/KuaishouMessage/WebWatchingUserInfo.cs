/*
 * Reads and writes one watching-user entry in protobuf encoding: a nested SimpleUserInfo, two
 * flags and an assistant-type enum. The three stream readers share one key-byte switch and differ
 * only in where they stop: at end of stream, at a varint length prefix, or at a caller-given byte
 * count. SCWebLiveWatchingUsers calls the length-delimited reader for each list element and
 * Serialize for each entry it writes. Serialize borrows a scratch MemoryStream from
 * ProtocolParser.Stack to measure the nested user before writing its length.
 */
using System.IO;


namespace Platforms.Kuaishou.KuaishouMessage
{
	public class WebWatchingUserInfo
	{
		
		
		/// <summary>
		/// Field 1. When it is already set, a later occurrence is merged into the existing object
		/// instead of replacing it.
		/// </summary>
		public SimpleUserInfo User
		{
			get;
			set;
		}
		
		public bool Offline
		{
			get;
			set;
		}
		
		public bool Tuhao
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reset to UNKNOWN_ASSISTANT_TYPE before every read, so a message without field 4 reports
		/// that value even when the instance is reused.
		/// </summary>
		public WebLiveAssistantType LiveAssistantType
		{
			get;
			set;
		}


		public static WebWatchingUserInfo Deserialize(System.IO.Stream stream)
		{
			WebWatchingUserInfo instance = new WebWatchingUserInfo();
			WebWatchingUserInfo.Deserialize(stream, instance);
			return instance;
		}

		public static WebWatchingUserInfo DeserializeLengthDelimited(System.IO.Stream stream)
		{
			WebWatchingUserInfo instance = new WebWatchingUserInfo();
			WebWatchingUserInfo.DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static WebWatchingUserInfo DeserializeLength(System.IO.Stream stream, int length)
		{
			WebWatchingUserInfo instance = new WebWatchingUserInfo();
			WebWatchingUserInfo.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static WebWatchingUserInfo Deserialize(byte[] buffer)
		{
			WebWatchingUserInfo instance = new WebWatchingUserInfo();
			using (var ms = new MemoryStream(buffer))
				WebWatchingUserInfo.Deserialize(ms, instance);
			return instance;
		}

		public static WebWatchingUserInfo Deserialize(byte[] buffer, WebWatchingUserInfo instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must contain exactly this message. The
		/// two flags are not reset and keep earlier values on a reused instance when the message
		/// omits them.
		/// </summary>
		public static WebWatchingUserInfo Deserialize(System.IO.Stream stream, WebWatchingUserInfo instance)
		{
			instance.LiveAssistantType = WebLiveAssistantType.UNKNOWN_ASSISTANT_TYPE;
			while (true)
			{
				int b = stream.ReadByte();
				if (b == -1)
				{
					break;
				}
				// Keys are field * 8 + wire type. 10 is field 1, length-delimited. 16, 24 and 32
				// are fields 2, 3 and 4 encoded as varints.
				switch (b)
				{
					case 10:
					// The first occurrence allocates a user. Later ones are read into the same
					// object through the instance overload.
					if (instance.User == null)
						instance.User = KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream);
					else
						KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
					break;
				case 16:
					instance.Offline = ProtocolParser.ReadBool(stream);
					
					break;
				case 24:
					instance.Tuhao = ProtocolParser.ReadBool(stream);
					
					break;
				case 32:
					// The varint is cast to the enum without a range check, so unnamed numbers are
					// kept as raw enum values.
					instance.LiveAssistantType = (WebLiveAssistantType) ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						// A byte not matched above starts a possibly multi-byte key. ReadKey
						// completes it and SkipKey discards its value, so unknown fields are
						// tolerated. Field 0 is rejected because valid protobuf never uses it.
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static WebWatchingUserInfo DeserializeLengthDelimited(System.IO.Stream stream, WebWatchingUserInfo instance)
		{
			instance.LiveAssistantType = WebLiveAssistantType.UNKNOWN_ASSISTANT_TYPE;
			// The prefix gives the byte count after itself. Adding Position yields the end offset,
			// for example prefix 8 at Position 20 gives 28. The stream must support Position.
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
					if (instance.User == null)
						instance.User = KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream);
					else
						KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
					break;
				case 16:
					instance.Offline = ProtocolParser.ReadBool(stream);
					
					break;
				case 24:
					instance.Tuhao = ProtocolParser.ReadBool(stream);
					
					break;
				case 32:
					instance.LiveAssistantType = (WebLiveAssistantType) ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
					ProtocolParser.SkipKey(stream, key);
					break;
				}
			}
			// A nested value that ran past the declared end leaves Position beyond it, and that
			// case is reported here instead of accepted.
			if (stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static WebWatchingUserInfo DeserializeLength(System.IO.Stream stream, int length, WebWatchingUserInfo instance)
		{
			instance.LiveAssistantType = WebLiveAssistantType.UNKNOWN_ASSISTANT_TYPE;
			// Same loop as the length-delimited version, with the byte count supplied by the
			// caller instead of read from the stream.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					if (instance.User == null)
						instance.User = KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream);
					else
						KuaishouMessage.SimpleUserInfo.DeserializeLengthDelimited(stream, instance.User);
					break;
				case 16:
					instance.Offline = ProtocolParser.ReadBool(stream);
					
					break;
				case 24:
					instance.Tuhao = ProtocolParser.ReadBool(stream);
					
					break;
				case 32:
					instance.LiveAssistantType = (WebLiveAssistantType) ProtocolParser.ReadUInt64(stream);
					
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
		
		public static void Serialize(System.IO.Stream stream, WebWatchingUserInfo instance)
		{
			// The borrowed buffer lets the nested user's encoded length be written before its
			// bytes. It goes back on the stack at the end.
			MemoryStream memoryStream = Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			if (instance.User != null)
			{
				stream.WriteByte(10);
				memoryStream.SetLength(0L);
				Platforms.Kuaishou.KuaishouMessage.SimpleUserInfo.Serialize(memoryStream, instance.User);
				uint length = (uint) memoryStream.Length;
				
				ProtocolParser.WriteUInt32(stream, length);
				memoryStream.WriteTo(stream);
			}
			// Both flags and the enum are always written, even when false or zero, while a null
			// User is omitted.
			stream.WriteByte(16);
			ProtocolParser.WriteBool(stream, instance.Offline);
			stream.WriteByte(24);
			ProtocolParser.WriteBool(stream, instance.Tuhao);
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong) instance.LiveAssistantType);
			ProtocolParser.Stack.Push(memoryStream);
		}
		
		public static byte[] SerializeToBytes(WebWatchingUserInfo instance)
		{
			using (var ms = new MemoryStream())
			{
				Platforms.Kuaishou.KuaishouMessage.WebWatchingUserInfo.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes to an array first so the varint length can be written before the body, the
		/// layout read back by DeserializeLengthDelimited.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, WebWatchingUserInfo instance)
		{
			byte[] bytes = Platforms.Kuaishou.KuaishouMessage.WebWatchingUserInfo.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
