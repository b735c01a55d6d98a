/*
 * Reads and writes a protocol buffer message with two varint integers (fields 1 and 2) and a UTF-8
 * string (field 3). The Deserialize variants stop at end of stream, after a varint length prefix,
 * or after a length the caller gives, and all of them skip unknown fields. Serialize writes both
 * integers even when zero and throws when StreamUrl is null. Reading enforces no such rule, so a
 * decoded message can lack StreamUrl.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class OfficialLiveNavigationChange
	{

		public int SrcOwid {
			get ;
			set ;
		}

		public int DestOwid {
			get ;
			set ;
		}

		/// <summary>
		/// Stays null, or keeps a prior value, after reading a message without field 3. Serialize
		/// rejects the null case.
		/// </summary>
		public string StreamUrl {
			get ;
			set ;
		}

		public static OfficialLiveNavigationChange Deserialize(Stream stream)
		{
			OfficialLiveNavigationChange instance = new OfficialLiveNavigationChange();
			Deserialize(stream, instance);
			return instance;
		}

		public static OfficialLiveNavigationChange DeserializeLengthDelimited(Stream stream)
		{
			OfficialLiveNavigationChange instance = new OfficialLiveNavigationChange();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static OfficialLiveNavigationChange DeserializeLength(Stream stream, int length)
		{
			OfficialLiveNavigationChange instance = new OfficialLiveNavigationChange();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static OfficialLiveNavigationChange Deserialize(byte[] buffer)
		{
			OfficialLiveNavigationChange instance = new OfficialLiveNavigationChange();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static OfficialLiveNavigationChange Deserialize(byte[] buffer, OfficialLiveNavigationChange instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads to the end of the stream, so the message must be the last thing in it.
		/// </summary>
		public static OfficialLiveNavigationChange Deserialize(Stream stream, OfficialLiveNavigationChange instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 8:
						instance.SrcOwid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.DestOwid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					// 26 is field 3 with wire type 2 (3 << 3 | 2): a varint byte length followed
					// by the UTF-8 text, which ReadString decodes.
					case 26:
						instance.StreamUrl = ProtocolParser.ReadString(stream);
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
		
		public static OfficialLiveNavigationChange DeserializeLengthDelimited(Stream stream, OfficialLiveNavigationChange instance)
		{
			// The prefix gives the body length, turned into an absolute end position on a stream
			// that must support Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.SrcOwid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.DestOwid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.StreamUrl = ProtocolParser.ReadString(stream);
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
			// A string whose length runs past the prefixed body leaves Position beyond limit, and
			// that is reported here.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		
		public static OfficialLiveNavigationChange DeserializeLength(Stream stream, int length, OfficialLiveNavigationChange instance)
		{
			// The caller supplies the body length, so no prefix is read from the stream.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				switch (keyByte)
				{
					case 8:
						instance.SrcOwid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.DestOwid = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.StreamUrl = ProtocolParser.ReadString(stream);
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
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, OfficialLiveNavigationChange instance)
		{
			var msField = ProtocolParser.Stack.Pop();

			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.SrcOwid);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.DestOwid);
			// The check comes after fields 1 and 2 are written, so when it throws they are already
			// in the target stream. Through SerializeToBytes that stream is a local MemoryStream,
			// and no array is returned.
			if(instance.StreamUrl == null)
				throw new ProtocolBufferException("StreamUrl is required by the proto specification.");
			stream.WriteByte(26);
			// WriteBytes writes the byte count and then the bytes, so StreamUrl "ab" becomes 1A 02
			// 61 62. A multi-byte UTF-8 character counts as several bytes in the prefix.
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.StreamUrl));

			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(OfficialLiveNavigationChange instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes to an array first so the varint length can come before the body. If StreamUrl
		/// is null, the exception occurs before anything reaches this stream.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, OfficialLiveNavigationChange instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
		
	}
	
}
