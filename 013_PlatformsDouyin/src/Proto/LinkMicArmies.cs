/*
 * Reads and writes a protocol buffer message that maps user ids to lists of team captain records,
 * using nested classes for the map entry, the list wrapper and each captain. Every class parses in
 * three modes: to the end of the stream, behind a varint length prefix, or over a byte count the
 * caller gives. The overloads without an instance create one and pass it to the matching instance
 * overload. Parsing switches on the key byte, appends repeated fields to lists, merges nested
 * messages into existing objects and skips unknown fields. Serialization borrows a scratch stream
 * from ProtocolParser.Stack to measure each nested message before writing its length prefix, then
 * pushes it back.
 */
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;using System;
using System.Collections.Generic;
using System.IO;
namespace Platforms.Douyin.Proto
{

	/// <summary>
	/// 语音分队队长信息
	/// </summary>
	public class LinkMicArmies
	{
		public LinkMicArmies()
		{
		}

		/// <summary>
		/// 公共模块
		/// </summary>
		public Common Common { get; set; }
		/// <summary>
		/// 存放房间用户的语音分队队长信息。
		/// key：user_id，value：该user_id对应队伍的队长信息列表，即对应LinkMicArmies.UserArmy列表
		/// </summary>
		public List<LinkMicArmies.MapUserArmies> UserArmiesMap { get; set; }

		/// <summary>
		/// Helper function
		/// </summary>
		public static LinkMicArmies Deserialize(Stream stream)
		{
			// Reads until the stream reports its end, so the stream must hold nothing but this
			// message; use DeserializeLengthDelimited when other data follows.
			var instance = new LinkMicArmies();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// 反序列化
		/// </summary>
		public static LinkMicArmies DeserializeLengthDelimited(Stream stream)
		{
			// Expects a varint byte count before the body and stops at the end of that body, which
			// leaves the stream at the next item.
			var instance = new LinkMicArmies();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		/// <summary>
		/// 反序列化
		/// </summary>
		public static LinkMicArmies DeserializeLength(Stream stream, int length)
		{
			// The caller supplies the body length, and no prefix is read; the stream must support
			// Position because the end is computed from it.
			var instance = new LinkMicArmies();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		/// <summary>
		/// Helper function
		/// </summary>
		public static LinkMicArmies Deserialize(byte[] buffer)
		{
			// The MemoryStream spans the whole array, so every byte is parsed as part of this one
			// message.
			var instance = new LinkMicArmies();
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Helper function
		/// </summary>
		public static LinkMicArmies Deserialize(byte[] buffer, LinkMicArmies instance)
		{
			// Parses into the given instance instead of a new one. List entries are appended to
			// those already present and an existing Common is merged, so reusing an instance
			// accumulates data.
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// 解析
		/// </summary>
		public static LinkMicArmies Deserialize(Stream stream, LinkMicArmies instance)
		{
			// Creating the list before parsing means a message without field 2 yields an empty
			// list rather than null.
			if(instance.UserArmiesMap == null)
				instance.UserArmiesMap = new List<LinkMicArmies.MapUserArmies>();
			while(true)
			{
				// In this unbounded overload, ReadByte returning -1 is the normal way to finish,
				// not an error.
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					// Key byte 10 is field 1 with wire type 2 (1 << 3 | 2), a length-delimited
					// nested message.
					case 10:
						// A second occurrence of field 1 is merged into the existing Common
						// instead of replacing it.
						if(instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					// Key byte 18 is field 2 with wire type 2. Each occurrence is one map entry,
					// appended in stream order, and entries with the same Key are kept as separate
					// items.
					case 18:
						instance.UserArmiesMap.Add(LinkMicArmies.MapUserArmies.DeserializeLengthDelimited(stream));
						continue;
					default:
						// Any other byte is decoded as a general key, so fields this class does
						// not handle are skipped according to their wire type.
						Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						// Field number 0 is not valid in the protobuf format and points to a
						// misaligned read, so parsing throws instead of skipping.
						switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
				}
			}

			return instance;
		}

		/// <summary>
		/// 解析
		/// </summary>
		public static LinkMicArmies DeserializeLengthDelimited(Stream stream, LinkMicArmies instance)
		{
			if(instance.UserArmiesMap == null)
				instance.UserArmiesMap = new List<LinkMicArmies.MapUserArmies>();
			// The prefix gives the body length in bytes, and adding the position after the prefix
			// turns it into an absolute end. Example: a one-byte prefix 0x05 that ends at position
			// 11 gives a limit of 16.
			long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Inside a bounded body, an early end of stream means the data is truncated, so
				// unlike the unbounded overload this throws.
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
				{
					case 10:
						if(instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 18:
						instance.UserArmiesMap.Add(LinkMicArmies.MapUserArmies.DeserializeLengthDelimited(stream));
						continue;
					default:
						Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
				}
			}

			// The loop stops once Position reaches or passes the limit. A nested read that ran
			// beyond the body leaves Position above the limit, and that is reported here.
			if(stream.Position != limit)
				throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			return instance;
		}

		/// <summary>
		/// 解析
		/// </summary>
		public static LinkMicArmies DeserializeLength(Stream stream, int length, LinkMicArmies instance)
		{
			if(instance.UserArmiesMap == null)
				instance.UserArmiesMap = new List<LinkMicArmies.MapUserArmies>();
			// Same bounded parse as the length-delimited overload, except the end is the current
			// position plus the given length.
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch(keyByte)
				{
					case 10:
						if(instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);
						continue;
					case 18:
						instance.UserArmiesMap.Add(LinkMicArmies.MapUserArmies.DeserializeLengthDelimited(stream));
						continue;
					default:
						Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
				}
			}

			if(stream.Position != limit)
				throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			return instance;
		}

		/// <summary>
		/// Writes field 1 and then every entry of field 2, each as a key byte, a varint size and
		/// the nested bytes.
		/// </summary>
		public static void Serialize(Stream stream, LinkMicArmies instance)
		{
			// Pops a reusable scratch stream. Nested Serialize calls pop their own, so this one is
			// not overwritten while it is in use; it is pushed back at the end.
			var msField = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// Common is required when writing, although parsing accepts a message without it.
			if(instance.Common == null)
				throw new ProtocolBufferException("Common is required by the proto specification.");
			stream.WriteByte(0x0A);
			// Clearing the scratch stream before each nested message makes its Length equal to
			// that message's encoded size. That size is written as the varint prefix before the
			// bytes are copied out.
			msField.SetLength(0);
			Platforms.Douyin.Proto.Common.Serialize(msField, instance.Common);
			uint Common_size = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, Common_size);
			msField.WriteTo(stream);
			// A null list and an empty list both write nothing, and both parse back as an empty
			// list.
			if(instance.UserArmiesMap != null)
			{
				foreach(var item in instance.UserArmiesMap)
				{
					stream.WriteByte(0x12);
					msField.SetLength(0);
					LinkMicArmies.MapUserArmies.Serialize(msField, item);
					uint key_size = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, key_size);
					msField.WriteTo(stream);
				}
			}
			ProtocolParser.Stack.Push(msField);
		}



		/// <summary>
		/// Serializes into a fresh MemoryStream and returns its bytes with no length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(LinkMicArmies instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, LinkMicArmies instance)
		{
			// The whole body is built first because its length must come before it. Example: a
			// 3-byte body is written as 0x03 followed by those 3 bytes.
			var buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Holds the captain list for one map entry, encoded as repeated field 1.
		/// </summary>
		public class UserArmies
		{
			public UserArmies()
			{
			}

			/// <summary>
			/// Repeated field 1 (key byte 10); parsing appends to this list and does not clear it.
			/// </summary>
			public List<LinkMicArmies.UserArmies.UserArmy> UserArmiesField { get; set; }

			/// <summary>
			/// Helper function
			/// </summary>
			public static LinkMicArmies.UserArmies Deserialize(Stream stream)
			{
				var instance = new LinkMicArmies.UserArmies();
				Deserialize(stream, instance);
				return instance;
			}

			/// <summary>
			/// 反序列化
			/// </summary>
			public static LinkMicArmies.UserArmies DeserializeLengthDelimited(Stream stream)
			{
				var instance = new LinkMicArmies.UserArmies();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}

			/// <summary>
			/// 反序列化
			/// </summary>
			public static LinkMicArmies.UserArmies DeserializeLength(Stream stream, int length)
			{
				var instance = new LinkMicArmies.UserArmies();
				DeserializeLength(stream, length, instance);
				return instance;
			}

			/// <summary>
			/// Helper function
			/// </summary>
			public static LinkMicArmies.UserArmies Deserialize(byte[] buffer)
			{
				var instance = new LinkMicArmies.UserArmies();
				using(var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			/// <summary>
			/// Helper function
			/// </summary>
			public static LinkMicArmies.UserArmies Deserialize(byte[] buffer, LinkMicArmies.UserArmies instance)
			{
				using(var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			/// <summary>
			/// 解析
			/// </summary>
			public static LinkMicArmies.UserArmies Deserialize(Stream stream, LinkMicArmies.UserArmies instance)
			{
				// Initialized before parsing, so an empty body gives an empty list.
				if(instance.UserArmiesField == null)
					instance.UserArmiesField = new List<LinkMicArmies.UserArmies.UserArmy>();
				while(true)
				{
					int keyByte = stream.ReadByte();
					if(keyByte == -1)
						break;
					switch(keyByte)
					{
						case 10:
							// Each key byte 10 carries one length-prefixed UserArmy, appended in
							// stream order.
							instance.UserArmiesField.Add(LinkMicArmies.UserArmies.UserArmy.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
					}
				}

				return instance;
			}

			/// <summary>
			/// 解析
			/// </summary>
			public static LinkMicArmies.UserArmies DeserializeLengthDelimited(Stream stream, LinkMicArmies.UserArmies instance)
			{
				if(instance.UserArmiesField == null)
					instance.UserArmiesField = new List<LinkMicArmies.UserArmies.UserArmy>();
				// The varint prefix plus the position after it marks where this wrapper's bytes
				// end.
				long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
				limit += stream.Position;
				while(stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if(keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch(keyByte)
					{
						case 10:
							instance.UserArmiesField.Add(LinkMicArmies.UserArmies.UserArmy.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
					}
				}

				// Position above the limit means a nested captain read went beyond this wrapper's
				// body.
				if(stream.Position != limit)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				return instance;
			}

			/// <summary>
			/// 解析
			/// </summary>
			public static LinkMicArmies.UserArmies DeserializeLength(Stream stream, int length, LinkMicArmies.UserArmies instance)
			{
				if(instance.UserArmiesField == null)
					instance.UserArmiesField = new List<LinkMicArmies.UserArmies.UserArmy>();
				// The caller gives the length, so no prefix is read here.
				long limit = stream.Position + length;
				while(stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if(keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch(keyByte)
					{
						case 10:
							instance.UserArmiesField.Add(LinkMicArmies.UserArmies.UserArmy.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
					}
				}

				if(stream.Position != limit)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				return instance;
			}

			public static void Serialize(Stream stream, LinkMicArmies.UserArmies instance)
			{
				// Uses the same scratch-stream pattern as the outer Serialize: each captain is
				// measured, prefixed with its size and copied out.
				var msField = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
				if(instance.UserArmiesField != null)
				{
					foreach(var item in instance.UserArmiesField)
					{
						stream.WriteByte(0x0A);
						msField.SetLength(0);
						LinkMicArmies.UserArmies.UserArmy.Serialize(msField, item);
						uint UserArmiesField_size = (uint)msField.Length;
						ProtocolParser.WriteUInt32(stream, UserArmiesField_size);
						msField.WriteTo(stream);
					}
				}
				ProtocolParser.Stack.Push(msField);
			}



			public static byte[] SerializeToBytes(LinkMicArmies.UserArmies instance)
			{
				using(var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}

			public static void SerializeLengthDelimited(Stream stream, LinkMicArmies.UserArmies instance)
			{
				var buffer = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}

			/// <summary>
			/// One captain record: field 1 UserId and field 2 Score as varints, field 3 Nickname as
			/// a string, and field 4 AvatarThumb as a nested Image.
			/// </summary>
			public class UserArmy
			{
				public UserArmy()
				{
				}

				/// <summary>
				/// 用户头像
				/// </summary>
				public Image AvatarThumb { get; set; }
				/// <summary>
				/// 用户昵称
				/// </summary>
				public string Nickname { get; set; }
				/// <summary>
				/// 队伍积分
				/// </summary>
				public long Score { get; set; }
				/// <summary>
				/// 队长用户id
				/// </summary>
				public long UserId { get; set; }

				/// <summary>
				/// Helper function
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy Deserialize(Stream stream)
				{
					var instance = new LinkMicArmies.UserArmies.UserArmy();
					Deserialize(stream, instance);
					return instance;
				}

				/// <summary>
				/// 反序列化
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy DeserializeLengthDelimited(Stream stream)
				{
					var instance = new LinkMicArmies.UserArmies.UserArmy();
					DeserializeLengthDelimited(stream, instance);
					return instance;
				}

				/// <summary>
				/// 反序列化
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy DeserializeLength(Stream stream, int length)
				{
					var instance = new LinkMicArmies.UserArmies.UserArmy();
					DeserializeLength(stream, length, instance);
					return instance;
				}

				/// <summary>
				/// Helper function
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy Deserialize(byte[] buffer)
				{
					var instance = new LinkMicArmies.UserArmies.UserArmy();
					using(var ms = new MemoryStream(buffer))
						Deserialize(ms, instance);
					return instance;
				}

				/// <summary>
				/// Helper function
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy Deserialize(byte[] buffer, LinkMicArmies.UserArmies.UserArmy instance)
				{
					using(var ms = new MemoryStream(buffer))
						Deserialize(ms, instance);
					return instance;
				}

				/// <summary>
				/// 解析
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy Deserialize(Stream stream, LinkMicArmies.UserArmies.UserArmy instance)
				{
					// This class has no list fields, so nothing is initialized. Fields missing
					// from the input keep their current values, which on a new instance are the
					// defaults.
					while(true)
					{
						int keyByte = stream.ReadByte();
						if(keyByte == -1)
							break;
						switch(keyByte)
						{
							// Key byte 34 is field 4 with wire type 2 (4 << 3 | 2); a repeat
							// merges into the existing image.
							case 34:
								if(instance.AvatarThumb == null)
									instance.AvatarThumb = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.AvatarThumb);
								continue;
							// Key byte 26 is field 3 with wire type 2; a later occurrence
							// overwrites the earlier nickname.
							case 26:
								instance.Nickname = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
								continue;
							// Key byte 16 is field 2 with wire type 0 (varint). The unsigned value
							// is cast back to long, so a negative score written as its two's
							// complement bit pattern comes back as the same number.
							case 16:
								instance.Score = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
								continue;
							// Key byte 8 is field 1, a varint read into UserId the same way as
							// Score.
							case 8:
								instance.UserId = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
								continue;
							default:
								Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
								switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
						}
					}

					return instance;
				}

				/// <summary>
				/// 解析
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy DeserializeLengthDelimited(Stream stream, LinkMicArmies.UserArmies.UserArmy instance)
				{
					// The varint prefix plus the current position gives the end of this captain's
					// bytes.
					long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					limit += stream.Position;
					while(stream.Position < limit)
					{
						int keyByte = stream.ReadByte();
						if(keyByte == -1)
							throw new System.IO.EndOfStreamException();
						switch(keyByte)
						{
							case 34:
								if(instance.AvatarThumb == null)
									instance.AvatarThumb = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.AvatarThumb);
								continue;
							case 26:
								instance.Nickname = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
								continue;
							case 16:
								instance.Score = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
								continue;
							case 8:
								instance.UserId = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
								continue;
							default:
								Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
								switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
						}
					}

					// Position above the limit means the last field read went beyond this
					// captain's body.
					if(stream.Position != limit)
						throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
					return instance;
				}

				/// <summary>
				/// 解析
				/// </summary>
				public static LinkMicArmies.UserArmies.UserArmy DeserializeLength(Stream stream, int length, LinkMicArmies.UserArmies.UserArmy instance)
				{
					// The end comes from the caller's length instead of a prefix.
					long limit = stream.Position + length;
					while(stream.Position < limit)
					{
						int keyByte = stream.ReadByte();
						if(keyByte == -1)
							throw new System.IO.EndOfStreamException();
						switch(keyByte)
						{
							case 34:
								if(instance.AvatarThumb == null)
									instance.AvatarThumb = Image.DeserializeLengthDelimited(stream);
								else
									Image.DeserializeLengthDelimited(stream, instance.AvatarThumb);
								continue;
							case 26:
								instance.Nickname = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
								continue;
							case 16:
								instance.Score = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
								continue;
							case 8:
								instance.UserId = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
								continue;
							default:
								Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
								switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
						}
					}

					if(stream.Position != limit)
						throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
					return instance;
				}

				/// <summary>
				/// Writes the fields in descending number order, 4, 3, 2, 1. The parsers switch on
				/// each key byte, so the order does not matter when reading.
				/// </summary>
				public static void Serialize(Stream stream, LinkMicArmies.UserArmies.UserArmy instance)
				{
					var msField = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
					// AvatarThumb and Nickname are required here. A null AvatarThumb throws before
					// anything is written, while a null Nickname throws after the avatar bytes are
					// already in the stream.
					if(instance.AvatarThumb == null)
						throw new ProtocolBufferException("AvatarThumb is required by the proto specification.");
					stream.WriteByte(0x22);
					msField.SetLength(0);
					Image.Serialize(msField, instance.AvatarThumb);
					uint AvatarThumb_size = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, AvatarThumb_size);
					msField.WriteTo(stream);
					if(instance.Nickname == null)
						throw new ProtocolBufferException("Nickname is required by the proto specification.");
					stream.WriteByte(0x1A);
					// The nickname is encoded as UTF-8 and written as a length-delimited field 3.
					ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Nickname));
					// Score and UserId are always written, even when zero. The cast to ulong keeps
					// the bit pattern, so -1 is written as 0xFFFFFFFFFFFFFFFF, a ten-byte varint.
					stream.WriteByte(0x10);
					ProtocolParser.WriteUInt64(stream, (ulong)instance.Score);
					stream.WriteByte(0x08);
					ProtocolParser.WriteUInt64(stream, (ulong)instance.UserId);
					// The scratch stream was used only to measure AvatarThumb, and it is returned
					// here for reuse.
					ProtocolParser.Stack.Push(msField);
				}



				public static byte[] SerializeToBytes(LinkMicArmies.UserArmies.UserArmy instance)
				{
					using(var ms = new MemoryStream())
					{
						Serialize(ms, instance);
						return ms.ToArray();
					}
				}

				public static void SerializeLengthDelimited(Stream stream, LinkMicArmies.UserArmies.UserArmy instance)
				{
					// The body is serialized first so that its byte count can be written as the
					// varint prefix.
					var buffer = SerializeToBytes(instance);
					ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
					stream.Write(buffer, 0, buffer.Length);
				}

			}
		}

		/// <summary>
		/// One map entry: Key is field 1 (varint) and Value is field 2, a nested UserArmies holding
		/// that key's captain list.
		/// </summary>
		public class MapUserArmies
		{
			public MapUserArmies()
			{
			}

			public long Key { get; set; }
			public LinkMicArmies.UserArmies Value { get; set; }

			/// <summary>
			/// Helper function
			/// </summary>
			public static LinkMicArmies.MapUserArmies Deserialize(Stream stream)
			{
				var instance = new LinkMicArmies.MapUserArmies();
				Deserialize(stream, instance);
				return instance;
			}

			/// <summary>
			/// 反序列化
			/// </summary>
			public static LinkMicArmies.MapUserArmies DeserializeLengthDelimited(Stream stream)
			{
				var instance = new LinkMicArmies.MapUserArmies();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}

			/// <summary>
			/// 反序列化
			/// </summary>
			public static LinkMicArmies.MapUserArmies DeserializeLength(Stream stream, int length)
			{
				var instance = new LinkMicArmies.MapUserArmies();
				DeserializeLength(stream, length, instance);
				return instance;
			}

			/// <summary>
			/// Helper function
			/// </summary>
			public static LinkMicArmies.MapUserArmies Deserialize(byte[] buffer)
			{
				var instance = new LinkMicArmies.MapUserArmies();
				using(var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			/// <summary>
			/// Helper function
			/// </summary>
			public static LinkMicArmies.MapUserArmies Deserialize(byte[] buffer, LinkMicArmies.MapUserArmies instance)
			{
				using(var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			/// <summary>
			/// 解析
			/// </summary>
			public static LinkMicArmies.MapUserArmies Deserialize(Stream stream, LinkMicArmies.MapUserArmies instance)
			{
				while(true)
				{
					int keyByte = stream.ReadByte();
					if(keyByte == -1)
						break;
					switch(keyByte)
					{
						case 8:
							// A repeated key overwrites the earlier one. No check requires the
							// key, so an entry without field 1 keeps Key at 0.
							instance.Key = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							// A second field 2 in the same entry is merged into the existing
							// Value, which appends its captains to the list.
							if(instance.Value == null)
								instance.Value = LinkMicArmies.UserArmies.DeserializeLengthDelimited(stream);
							else
								LinkMicArmies.UserArmies.DeserializeLengthDelimited(stream, instance.Value);
							continue;
						default:
							Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
					}
				}

				return instance;
			}

			/// <summary>
			/// 解析
			/// </summary>
			public static LinkMicArmies.MapUserArmies DeserializeLengthDelimited(Stream stream, LinkMicArmies.MapUserArmies instance)
			{
				// The varint prefix plus the position after it marks where this entry's bytes end.
				long limit = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
				limit += stream.Position;
				while(stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if(keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch(keyByte)
					{
						case 8:
							instance.Key = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							if(instance.Value == null)
								instance.Value = LinkMicArmies.UserArmies.DeserializeLengthDelimited(stream);
							else
								LinkMicArmies.UserArmies.DeserializeLengthDelimited(stream, instance.Value);
							continue;
						default:
							Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
					}
				}

				// Position above the limit means the nested Value read went beyond this entry's
				// body.
				if(stream.Position != limit)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				return instance;
			}

			/// <summary>
			/// 解析
			/// </summary>
			public static LinkMicArmies.MapUserArmies DeserializeLength(Stream stream, int length, LinkMicArmies.MapUserArmies instance)
			{
				// The caller's length sets the end, and no prefix is read.
				long limit = stream.Position + length;
				while(stream.Position < limit)
				{
					int keyByte = stream.ReadByte();
					if(keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch(keyByte)
					{
						case 8:
							instance.Key = (long)global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
							continue;
						case 18:
							if(instance.Value == null)
								instance.Value = LinkMicArmies.UserArmies.DeserializeLengthDelimited(stream);
							else
								LinkMicArmies.UserArmies.DeserializeLengthDelimited(stream, instance.Value);
							continue;
						default:
							Key key = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field) { case 0: throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream"); default: global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key); continue; }
					}
				}

				if(stream.Position != limit)
					throw new global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				return instance;
			}

			public static void Serialize(Stream stream, LinkMicArmies.MapUserArmies instance)
			{
				var msField = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
				// Key is always written, even when it is 0. A null Value is left out entirely and
				// parses back as null.
				stream.WriteByte(0x08);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Key);
				if(instance.Value != null)
				{
					stream.WriteByte(0x12);
					msField.SetLength(0);
					LinkMicArmies.UserArmies.Serialize(msField, instance.Value);
					uint Value_size = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, Value_size);
					msField.WriteTo(stream);
				}
				ProtocolParser.Stack.Push(msField);
			}



			public static byte[] SerializeToBytes(LinkMicArmies.MapUserArmies instance)
			{
				using(var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}

			/// <summary>
			/// The entry is serialized first and then prefixed with its varint byte count, like the
			/// other SerializeLengthDelimited methods.
			/// </summary>
			public static void SerializeLengthDelimited(Stream stream, LinkMicArmies.MapUserArmies instance)
			{
				var buffer = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
				stream.Write(buffer, 0, buffer.Length);
			}

		}

	}

}
