/*
 * Reads and writes a protobuf-encoded message that holds a list of watching users, a display-count
 * string and a pending-duration number. Each deserializer reads one key byte at a time and
 * dispatches on it. Nested user entries go to WebWatchingUserInfo.DeserializeLengthDelimited, and
 * unrecognised fields are skipped. The three stream readers differ only in where they stop: at the
 * end of the stream, at a varint length prefix, or at a byte count the caller gives. Serialize
 * borrows a scratch MemoryStream from ProtocolParser.Stack so it can measure each nested entry
 * before writing that entry's length, then pushes the buffer back.
 */
using System.IO;


namespace Platforms.Kuaishou.KuaishouMessage
{
	public class SCWebLiveWatchingUsers
	{
		
		
		/// <summary>
		/// Repeated field 1. Every deserializer creates the list when it is null and then appends
		/// to it, so decoding into a reused instance adds to the entries already present instead of
		/// replacing them.
		/// </summary>
		public System.Collections.Generic.List<WebWatchingUserInfo> WatchingUser
		{
			get;
			set;
		}
		
		public string DisplayWatchingCount
		{
			get;
			set;
		}
		
		public ulong PendingDuration
		{
			get;
			set;
		}


		public static SCWebLiveWatchingUsers Deserialize(System.IO.Stream stream)
		{
			SCWebLiveWatchingUsers instance = new SCWebLiveWatchingUsers();
			SCWebLiveWatchingUsers.Deserialize(stream, instance);
			return instance;
		}

		public static SCWebLiveWatchingUsers DeserializeLengthDelimited(System.IO.Stream stream)
		{
			SCWebLiveWatchingUsers instance = new SCWebLiveWatchingUsers();
			SCWebLiveWatchingUsers.DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static SCWebLiveWatchingUsers DeserializeLength(System.IO.Stream stream, int length)
		{
			SCWebLiveWatchingUsers instance = new SCWebLiveWatchingUsers();
			SCWebLiveWatchingUsers.DeserializeLength(stream, length, instance);
			return instance;
		}

		/// <summary>
		/// Wraps the whole array in a MemoryStream, so the message is read until the array ends and
		/// no length prefix is expected.
		/// </summary>
		public static SCWebLiveWatchingUsers Deserialize(byte[] buffer)
		{
			SCWebLiveWatchingUsers instance = new SCWebLiveWatchingUsers();
			using (var ms = new MemoryStream(buffer))
				SCWebLiveWatchingUsers.Deserialize(ms, instance);
			return instance;
		}

		public static SCWebLiveWatchingUsers Deserialize(byte[] buffer, SCWebLiveWatchingUsers instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must contain exactly this one message
		/// with nothing after it. When a string or number field appears twice, the later value
		/// overwrites the earlier one.
		/// </summary>
		public static SCWebLiveWatchingUsers Deserialize(System.IO.Stream stream, SCWebLiveWatchingUsers instance)
		{
			if (instance.WatchingUser == null)
				instance.WatchingUser = new System.Collections.Generic.List<WebWatchingUserInfo>();
			while (true)
			{
				int b = stream.ReadByte();
				if (b == -1)
				{
					break;
				}
				// Key bytes follow the protobuf rule field * 8 + wire type. So 10 is field 1
				// length-delimited (1*8+2), 18 is field 2 length-delimited, and 24 is field 3
				// varint (3*8+0).
				switch (b)
				{
					case 10:
					instance.WatchingUser.Add(KuaishouMessage.WebWatchingUserInfo.DeserializeLengthDelimited(stream));
					break;
				case 18:
					instance.DisplayWatchingCount = ProtocolParser.ReadString(stream);
					
					break;
				case 24:
					instance.PendingDuration = ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						// Any other byte begins a key that may span several bytes. ReadKey
						// finishes decoding it from the stream and SkipKey moves past its value,
						// so unknown fields are ignored. Field number 0 cannot occur in valid data
						// and stops the read.
						Key key = ProtocolParser.ReadKey((byte)b, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static SCWebLiveWatchingUsers DeserializeLengthDelimited(System.IO.Stream stream, SCWebLiveWatchingUsers instance)
		{
			if (instance.WatchingUser == null)
				instance.WatchingUser = new System.Collections.Generic.List<WebWatchingUserInfo>();
			// The prefix counts the bytes that follow it, and adding Position turns it into an
			// absolute end offset. Example: a prefix of 12 read when Position is then 5 gives an
			// end of 17. The stream must support Position.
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
					instance.WatchingUser.Add(KuaishouMessage.WebWatchingUserInfo.DeserializeLengthDelimited(stream));
					break;
				case 18:
					instance.DisplayWatchingCount = ProtocolParser.ReadString(stream);
					
					break;
				case 24:
					instance.PendingDuration = ProtocolParser.ReadUInt64(stream);
					
					break;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						
					ProtocolParser.SkipKey(stream, key);
					break;
				}
			}
			// A value that runs past the end leaves Position beyond the limit, and this check
			// reports that instead of accepting it.
			if (stream.Position != length)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static SCWebLiveWatchingUsers DeserializeLength(System.IO.Stream stream, int length, SCWebLiveWatchingUsers instance)
		{
			if (instance.WatchingUser == null)
				instance.WatchingUser = new System.Collections.Generic.List<WebWatchingUserInfo>();
			// Same loop as the length-delimited reader, but the byte count comes from the caller
			// rather than from a prefix in the stream.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 10:
					instance.WatchingUser.Add(KuaishouMessage.WebWatchingUserInfo.DeserializeLengthDelimited(stream));
					break;
				case 18:
					instance.DisplayWatchingCount = ProtocolParser.ReadString(stream);
					
					break;
				case 24:
					instance.PendingDuration = ProtocolParser.ReadUInt64(stream);
					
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
		
		public static void Serialize(System.IO.Stream stream, SCWebLiveWatchingUsers instance)
		{
			// The scratch buffer holds one nested entry at a time, so that entry's byte length is
			// known before its length prefix has to be written.
			System.IO.MemoryStream buffer = Platforms.Kuaishou.KuaishouMessage.ProtocolParser.Stack.Pop();
			if (instance.WatchingUser != null)
			{
				foreach (Platforms.Kuaishou.KuaishouMessage.WebWatchingUserInfo user in instance.WatchingUser)
				{
					stream.WriteByte(10);
					// Clearing the buffer for each entry keeps the previous user's bytes out of
					// the next length and payload.
					buffer.SetLength(0L);
					Platforms.Kuaishou.KuaishouMessage.WebWatchingUserInfo.Serialize(buffer, user);
					uint length = (uint) buffer.Length;
					
					ProtocolParser.WriteUInt32(stream, length);
					buffer.WriteTo(stream);
				}
			}
			// A null string is left out entirely, while an empty string is still written as field
			// 2.
			if (instance.DisplayWatchingCount != null)
			{
				stream.WriteByte(18);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DisplayWatchingCount));
			}
			// PendingDuration is written even when it is zero, so the encoded message always
			// contains field 3.
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, instance.PendingDuration);
			ProtocolParser.Stack.Push(buffer);
		}
		
		public static byte[] SerializeToBytes(SCWebLiveWatchingUsers instance)
		{
			using (var ms = new MemoryStream())
			{
				Platforms.Kuaishou.KuaishouMessage.SCWebLiveWatchingUsers.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes to a byte array first because the varint length has to come before the body.
		/// DeserializeLengthDelimited reads this layout back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, SCWebLiveWatchingUsers instance)
		{
			byte[] bytes = Platforms.Kuaishou.KuaishouMessage.SCWebLiveWatchingUsers.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
