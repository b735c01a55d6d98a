/*
 * Reads and writes protocol buffer wire data for four messages nested in User: FollowInfo,
 * AnchorInfo, AnchorLevel and AuthorStats. Each reader loops over single-byte keys, where a key
 * byte is the field number shifted left three bits plus the wire type, so 8 is field 1 as a varint
 * and 82 is field 10 as length-delimited data. A matching key sets a property, and any other key
 * is finished by ProtocolParser.ReadKey and skipped. The plain Deserialize overloads read until
 * the stream ends, while the Length and LengthDelimited overloads stop at a computed end position
 * and throw if a field runs past it. The writers shown emit every field they handle, zero
 * included, and nested Image messages go through a scratch stream borrowed from
 * ProtocolParser.Stack so each length can be written before its bytes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using Baseproto;
using Platforms.Douyin.Proto;
using System.Collections.Generic;
using System.IO;
namespace Platforms.Douyin.Proto
{
	public partial class User
	{
		#region Nested message types
		public partial class FollowInfo
		{
			public FollowInfo() {}

			/// <summary>
			/// Reads a varint length prefix, then fields until the stream position reaches the end
			/// that prefix marks. Example: a prefix of 6 at position 0 leaves Position at 1, so the
			/// limit is 7, and the six bytes 8,3,16,1,24,0 fill positions 1 to 6 before the loop
			/// stops exactly at 7.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.FollowInfo DeserializeLengthDelimited(Stream stream, global::Platforms.Douyin.Proto.User.FollowInfo instance)
			{
				// The cast to long happens before Position is added, so a large uint length plus
				// the current offset cannot wrap.
				long limit = (long)pb::ProtocolParser.ReadUInt32(stream);
				limit += stream.Position;
				while(true)
				{
					// Landing exactly on the limit ends the message. Being past it means the last
					// field's bytes ran over the declared length, so the input is rejected instead
					// of being returned with bytes of whatever follows consumed.
					if (stream.Position >= limit)
					{
					if(stream.Position == limit)
						break;
					else
						throw new pb::ProtocolBufferException("Read past max limit");
					}
					// Running out of stream before the limit is truncated input here, unlike the
					// unbounded readers, where -1 is the normal stop.
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						// Keys 8, 16 and 24 are fields 1, 2 and 3 with wire type 0 (varint). A
						// known field arriving with a different wire type has a different key
						// byte, so it falls to the default branch and is skipped.
						case 8:
							// The unsigned varint is reinterpreted as long, so values above
							// long.MaxValue come back negative. Serialize casts back to ulong,
							// which keeps the same bits.
							instance.FollowingCount = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.FollowerCount = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.FollowStatus = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						default:
              // ReadKey is given the byte already consumed so it can finish keys that take more
              // than one byte, such as field numbers above 15.
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                // Field number 0 is never valid in the wire format, so a zero field means the
                // reader has lost its place in the data.
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              // SkipKey uses the wire type to step over the value, so input carrying fields this
              // class does not know still parses.
              pb::ProtocolParser.SkipKey(stream, key);
							break;
					}
				}
				
				// The same instance is returned. Fields absent from the input keep whatever value
				// they had, so passing an already filled instance merges into it.
				return instance;
			}
			
			/// <summary>
			/// Same loop as DeserializeLengthDelimited, but the caller supplies the byte count. For
			/// example, Position 10 and length 6 give a limit of 16. A length of 0 returns at once,
			/// a negative length throws on the first check, and the stream must be able to report
			/// Position.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.FollowInfo DeserializeLength(Stream stream, int length, global::Platforms.Douyin.Proto.User.FollowInfo instance)
			{
				long limit = stream.Position + length;
				while(true)
				{
					if (stream.Position >= limit)
					{
					if(stream.Position == limit)
						break;
					else
						throw new pb::ProtocolBufferException("Read past max limit");
					}
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.FollowingCount = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 16:
							instance.FollowerCount = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.FollowStatus = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
							break;
					}
				}
				
				return instance;
			}

			/// <summary>
			/// Writes fields 1 to 3 as a key byte plus a varint, each one even when zero. For
			/// example, FollowingCount 3, FollowerCount 1 and FollowStatus 0 give the six bytes
			/// 8,3,16,1,24,0. No length prefix is written here; SerializeLengthDelimited adds one.
			/// </summary>
			public static void Serialize(Stream stream, global::Platforms.Douyin.Proto.User.FollowInfo instance)
			{
				// Pop and Push are paired so the shared pool gets its stream back when the method
				// returns normally.
				var msStack = pb::ProtocolParser.Stack.Pop();
				stream.WriteByte(8);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.FollowingCount);
				stream.WriteByte(16);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.FollowerCount);
				stream.WriteByte(24);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.FollowStatus);
				pb::ProtocolParser.Stack.Push(msStack);
			}
			
			/// <summary>
			/// Serializes into a private MemoryStream and copies it out, so the result has no
			/// length prefix, and an exception leaves no partial bytes with the caller.
			/// </summary>
			public static byte[] SerializeToBytes(global::Platforms.Douyin.Proto.User.FollowInfo instance)
			{
				using (var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			/// <summary>
			/// Serializes to an array first because the length prefix has to come before the body.
			/// For example, a six-byte body is written as 6 followed by those six bytes, which is
			/// the layout DeserializeLengthDelimited reads.
			/// </summary>
			public static void SerializeLengthDelimited(Stream stream, global::Platforms.Douyin.Proto.User.FollowInfo instance)
			{
        byte[] data = SerializeToBytes(instance);
          pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
          stream.Write(data, 0, data.Length);
			}
		}
			
		public partial class AnchorInfo
		{
			/// <summary>
			/// Field 1, carried as a varint under key 8.
			/// </summary>
			public long Level { get; set; }

			public AnchorInfo() {}

			/// <summary>
			/// Reads until the stream ends, so the stream must hold only this message from its
			/// current position onward.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AnchorInfo Deserialize(Stream stream)
      {
        global::Platforms.Douyin.Proto.User.AnchorInfo instance = new global::Platforms.Douyin.Proto.User.AnchorInfo();
        Deserialize(stream, instance);
        return instance;
      }

      /// <summary>
      /// Stops at the end marked by a length prefix, so several AnchorInfo messages can sit one
      /// after another in a single stream.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AnchorInfo DeserializeLengthDelimited(Stream stream)
      {
        global::Platforms.Douyin.Proto.User.AnchorInfo instance = new global::Platforms.Douyin.Proto.User.AnchorInfo();
        DeserializeLengthDelimited(stream, instance);
        return instance;
      }

      /// <summary>
      /// Bounded by a byte count the caller already knows, for callers that read the length
      /// themselves.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AnchorInfo DeserializeLength(Stream stream, int length)
      {
        global::Platforms.Douyin.Proto.User.AnchorInfo instance = new global::Platforms.Douyin.Proto.User.AnchorInfo();
        DeserializeLength(stream, length, instance);
        return instance;
      }

      /// <summary>
      /// Wraps the buffer in a MemoryStream and reads all of it, so the whole array must be exactly
      /// one AnchorInfo message.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AnchorInfo Deserialize(byte[] buffer)
      {
        global::Platforms.Douyin.Proto.User.AnchorInfo instance = new global::Platforms.Douyin.Proto.User.AnchorInfo();
        using (var ms = new MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }

      /// <summary>
      /// Fills the given instance instead of a new one, so fields missing from the buffer keep
      /// their prior values.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AnchorInfo Deserialize(byte[] buffer, global::Platforms.Douyin.Proto.User.AnchorInfo instance)
      {
        using (var ms = new MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }

			/// <summary>
			/// With no length to stop at, ReadByte returning -1 is the only normal exit. An empty
			/// stream returns the instance with Level unchanged.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AnchorInfo Deserialize(Stream stream, global::Platforms.Douyin.Proto.User.AnchorInfo instance)
			{
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						break;
					switch (keyByte)
					{
						case 8:
							instance.Level = (long)pb::ProtocolParser.ReadUInt64(stream);
							// Here continue and break both resume the while loop, because the
							// switch is the loop's last statement.
							continue;
						default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
              continue;
					}
				}
				
				return instance;
			}
			
			public static global::Platforms.Douyin.Proto.User.AnchorInfo DeserializeLengthDelimited(Stream stream, global::Platforms.Douyin.Proto.User.AnchorInfo instance)
			{
				// The prefix is read before Position is sampled, so the limit counts from the
				// first byte after the prefix.
				long limit = (long)pb::ProtocolParser.ReadUInt32(stream);
				limit += stream.Position;
				while(true)
				{
					if (stream.Position >= limit)
					{
					if(stream.Position == limit)
						break;
					else
						throw new pb::ProtocolBufferException("Read past max limit");
					}
					// Running out of stream before the limit is an error here, not the end of the
					// message.
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Level = (long)pb::ProtocolParser.ReadUInt64(stream);
							continue;
						default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
              continue;
					}
				}
				
				return instance;
			}
			
			public static global::Platforms.Douyin.Proto.User.AnchorInfo DeserializeLength(Stream stream, int length, global::Platforms.Douyin.Proto.User.AnchorInfo instance)
			{
				long limit = stream.Position + length;
				while(true)
				{
					if (stream.Position >= limit)
					{
					if(stream.Position == limit)
						break;
					else
						throw new pb::ProtocolBufferException("Read past max limit");
					}
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 8:
							instance.Level = (long)pb::ProtocolParser.ReadUInt64(stream);
							continue;
						default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
              continue;
					}
				}
				
				return instance;
			}

			/// <summary>
			/// Writes key 8 and then Level as a varint, so Level 5 gives the bytes 8,5, and a
			/// negative Level is cast to a large ulong first.
			/// </summary>
			public static void Serialize(Stream stream, global::Platforms.Douyin.Proto.User.AnchorInfo instance)
			{
				var msStack = pb::ProtocolParser.Stack.Pop();
				stream.WriteByte(8);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
				pb::ProtocolParser.Stack.Push(msStack);
			}
			
			public static byte[] SerializeToBytes(global::Platforms.Douyin.Proto.User.AnchorInfo instance)
			{
				using (var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			/// <summary>
			/// With Level 5 the output is 2,8,5: the two-byte body length, then the body itself.
			/// </summary>
			public static void SerializeLengthDelimited(Stream stream, global::Platforms.Douyin.Proto.User.AnchorInfo instance)
			{
        byte[] data = SerializeToBytes(instance);
          pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
          stream.Write(data, 0, data.Length);
			}
		}
			
		public partial class AnchorLevel
		{
			/// <summary>
			/// The four scalar fields are Level (field 1), Experience (field 2),
			/// LowestExperienceThisLevel (field 3) and HighestExperienceThisLevel (field 4), all
			/// varints.
			/// </summary>
			public long Experience { get; set; }
			public long HighestExperienceThisLevel { get; set; }
			public long Level { get; set; }
			public long LowestExperienceThisLevel { get; set; }
			/// <summary>
			/// The Image properties are fields 10 to 13, stored as nested length-delimited
			/// messages. The readers leave them null when they are absent, but Serialize throws if
			/// any of them is null.
			/// </summary>
			public global::Platforms.Douyin.Proto.Image ProfileDialogBg { get; set; }
			public global::Platforms.Douyin.Proto.Image ProfileDialogBgBack { get; set; }
			public global::Platforms.Douyin.Proto.Image SmallIcon { get; set; }
			public global::Platforms.Douyin.Proto.Image StageLevel { get; set; }
			/// <summary>
			/// Fields 5 to 9 are varints: TaskStartExperience is 5, TaskStartTime 6,
			/// TaskDecreaseExperience 7, TaskTargetExperience 8 and TaskEndTime 9.
			/// </summary>
			public long TaskDecreaseExperience { get; set; }
			public long TaskEndTime { get; set; }
			public long TaskStartExperience { get; set; }
			public long TaskStartTime { get; set; }
			public long TaskTargetExperience { get; set; }

			public AnchorLevel() {}

			/// <summary>
			/// Reads to the end of the stream into a new instance.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AnchorLevel Deserialize(Stream stream)
      {
        global::Platforms.Douyin.Proto.User.AnchorLevel instance = new global::Platforms.Douyin.Proto.User.AnchorLevel();
        Deserialize(stream, instance);
        return instance;
      }

      public static global::Platforms.Douyin.Proto.User.AnchorLevel DeserializeLengthDelimited(Stream stream)
      {
        global::Platforms.Douyin.Proto.User.AnchorLevel instance = new global::Platforms.Douyin.Proto.User.AnchorLevel();
        DeserializeLengthDelimited(stream, instance);
        return instance;
      }

      public static global::Platforms.Douyin.Proto.User.AnchorLevel DeserializeLength(Stream stream, int length)
      {
        global::Platforms.Douyin.Proto.User.AnchorLevel instance = new global::Platforms.Douyin.Proto.User.AnchorLevel();
        DeserializeLength(stream, length, instance);
        return instance;
      }

      public static global::Platforms.Douyin.Proto.User.AnchorLevel Deserialize(byte[] buffer)
      {
        global::Platforms.Douyin.Proto.User.AnchorLevel instance = new global::Platforms.Douyin.Proto.User.AnchorLevel();
        using (var ms = new MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }

      public static global::Platforms.Douyin.Proto.User.AnchorLevel Deserialize(byte[] buffer, global::Platforms.Douyin.Proto.User.AnchorLevel instance)
      {
        using (var ms = new MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }

			/// <summary>
			/// The cases are listed by property name, not field number, but a switch on the key
			/// byte accepts fields in any order. If a scalar field appears more than once, the
			/// later value overwrites the earlier one.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AnchorLevel Deserialize(Stream stream, global::Platforms.Douyin.Proto.User.AnchorLevel instance)
			{
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						break;
					switch (keyByte)
					{
						case 16:
							instance.Experience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.HighestExperienceThisLevel = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 8:
							instance.Level = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.LowestExperienceThisLevel = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						// Key 82 is field 10 with wire type 2. The Image arrives with its own
						// length prefix, which Image.DeserializeLengthDelimited reads.
						case 82:
							// A null Image gets a new instance. An existing one is merged into, so
							// a repeated field 10 combines into one Image instead of replacing it.
							if(instance.ProfileDialogBg == null)
								instance.ProfileDialogBg = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBg);
							break;
						case 90:
							if(instance.ProfileDialogBgBack == null)
								instance.ProfileDialogBgBack = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBgBack);
							break;
						// Key 106 is field 13 and key 98 is field 12. Their order here differs
						// from field order, which makes no difference to a switch.
						case 106:
							if(instance.SmallIcon == null)
								instance.SmallIcon = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.SmallIcon);
							break;
						case 98:
							if(instance.StageLevel == null)
								instance.StageLevel = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.StageLevel);
							break;
						case 56:
							instance.TaskDecreaseExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 72:
							instance.TaskEndTime = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.TaskStartExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 48:
							instance.TaskStartTime = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 64:
							instance.TaskTargetExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						default:
              // This is reached for every field number above 13, for fields 14 and 15, and for a
              // known field sent with an unexpected wire type.
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
							break;
					}
				}
				
				// Nothing checks that the four Image fields arrived, so an instance parsed from
				// incomplete data can still fail later in Serialize.
				return instance;
			}
			
			/// <summary>
			/// Uses the same cases as Deserialize(Stream, AnchorLevel), bounded by a varint length
			/// prefix read first. Nested Image readers consume their own prefixes, and if one runs
			/// past this message's end, the limit check throws on the next pass.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AnchorLevel DeserializeLengthDelimited(Stream stream, global::Platforms.Douyin.Proto.User.AnchorLevel instance)
			{
				long limit = (long)pb::ProtocolParser.ReadUInt32(stream);
				limit += stream.Position;
				while(true)
				{
					if (stream.Position >= limit)
					{
					if(stream.Position == limit)
						break;
					else
						throw new pb::ProtocolBufferException("Read past max limit");
					}
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 16:
							instance.Experience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.HighestExperienceThisLevel = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 8:
							instance.Level = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.LowestExperienceThisLevel = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 82:
							if(instance.ProfileDialogBg == null)
								instance.ProfileDialogBg = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBg);
							break;
						case 90:
							if(instance.ProfileDialogBgBack == null)
								instance.ProfileDialogBgBack = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBgBack);
							break;
						case 106:
							if(instance.SmallIcon == null)
								instance.SmallIcon = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.SmallIcon);
							break;
						case 98:
							if(instance.StageLevel == null)
								instance.StageLevel = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.StageLevel);
							break;
						case 56:
							instance.TaskDecreaseExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 72:
							instance.TaskEndTime = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.TaskStartExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 48:
							instance.TaskStartTime = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 64:
							instance.TaskTargetExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
							break;
					}
				}
				
				return instance;
			}
			
			/// <summary>
			/// Uses the same cases, bounded by Position plus the given length. A length of 0
			/// returns the instance unchanged.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AnchorLevel DeserializeLength(Stream stream, int length, global::Platforms.Douyin.Proto.User.AnchorLevel instance)
			{
				long limit = stream.Position + length;
				while(true)
				{
					if (stream.Position >= limit)
					{
					if(stream.Position == limit)
						break;
					else
						throw new pb::ProtocolBufferException("Read past max limit");
					}
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						throw new System.IO.EndOfStreamException();
					switch (keyByte)
					{
						case 16:
							instance.Experience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 32:
							instance.HighestExperienceThisLevel = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 8:
							instance.Level = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 24:
							instance.LowestExperienceThisLevel = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 82:
							if(instance.ProfileDialogBg == null)
								instance.ProfileDialogBg = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBg);
							break;
						case 90:
							if(instance.ProfileDialogBgBack == null)
								instance.ProfileDialogBgBack = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.ProfileDialogBgBack);
							break;
						case 106:
							if(instance.SmallIcon == null)
								instance.SmallIcon = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.SmallIcon);
							break;
						case 98:
							if(instance.StageLevel == null)
								instance.StageLevel = global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								global::Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.StageLevel);
							break;
						case 56:
							instance.TaskDecreaseExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 72:
							instance.TaskEndTime = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 40:
							instance.TaskStartExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 48:
							instance.TaskStartTime = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						case 64:
							instance.TaskTargetExperience = (long)pb::ProtocolParser.ReadUInt64(stream);
							break;
						default:
              pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
              switch (key.Field)
              {
                case 0:
                  throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              }
              pb::ProtocolParser.SkipKey(stream, key);
							break;
					}
				}
				
				return instance;
			}

			/// <summary>
			/// Writes all 13 fields in property-name order, not field-number order, which the
			/// readers accept. Scalars go straight to the output stream. Each Image is first built
			/// in the scratch stream so its size is known.
			/// </summary>
			public static void Serialize(Stream stream, global::Platforms.Douyin.Proto.User.AnchorLevel instance)
			{
				var msStack = pb::ProtocolParser.Stack.Pop();
				stream.WriteByte(16);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Experience);
				stream.WriteByte(32);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.HighestExperienceThisLevel);
				stream.WriteByte(8);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Level);
				stream.WriteByte(24);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.LowestExperienceThisLevel);
				// The null check comes after the earlier fields are written, so when it throws,
				// the target stream already holds part of the message. SerializeToBytes keeps that
				// partial output in its own MemoryStream.
				if (instance.ProfileDialogBg == null)
					throw new pb::ProtocolBufferException("ProfileDialogBg is required by the proto specification.");
				stream.WriteByte(82);
				// Truncating the scratch stream drops any earlier bytes, so the Length read below
				// measures only this Image.
				msStack.SetLength(0);
				global::Platforms.Douyin.Proto.Image.Serialize(msStack, instance.ProfileDialogBg);
				// The Image length has to be written before its bytes, which is why the Image is
				// built in the scratch stream first. For example, a 20-byte Image goes out as 82,
				// then 20, then the 20 bytes.
				uint msStackLen1 = (uint)msStack.Length;
				pb::ProtocolParser.WriteUInt32(stream, msStackLen1);
				// Copies the scratch contents into the output right after the length prefix.
				msStack.WriteTo(stream);
				if (instance.ProfileDialogBgBack == null)
					throw new pb::ProtocolBufferException("ProfileDialogBgBack is required by the proto specification.");
				stream.WriteByte(90);
				// The scratch stream is reset again so the previous Image's bytes do not count
				// toward this one.
				msStack.SetLength(0);
				global::Platforms.Douyin.Proto.Image.Serialize(msStack, instance.ProfileDialogBgBack);
				uint msStackLen2 = (uint)msStack.Length;
				pb::ProtocolParser.WriteUInt32(stream, msStackLen2);
				msStack.WriteTo(stream);
				if (instance.SmallIcon == null)
					throw new pb::ProtocolBufferException("SmallIcon is required by the proto specification.");
				stream.WriteByte(106);
				msStack.SetLength(0);
				global::Platforms.Douyin.Proto.Image.Serialize(msStack, instance.SmallIcon);
				uint msStackLen3 = (uint)msStack.Length;
				pb::ProtocolParser.WriteUInt32(stream, msStackLen3);
				msStack.WriteTo(stream);
				if (instance.StageLevel == null)
					throw new pb::ProtocolBufferException("StageLevel is required by the proto specification.");
				stream.WriteByte(98);
				msStack.SetLength(0);
				global::Platforms.Douyin.Proto.Image.Serialize(msStack, instance.StageLevel);
				uint msStackLen4 = (uint)msStack.Length;
				pb::ProtocolParser.WriteUInt32(stream, msStackLen4);
				msStack.WriteTo(stream);
				// The remaining task fields are plain varints, written even when zero.
				stream.WriteByte(56);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskDecreaseExperience);
				stream.WriteByte(72);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskEndTime);
				stream.WriteByte(40);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskStartExperience);
				stream.WriteByte(48);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskStartTime);
				stream.WriteByte(64);
				pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.TaskTargetExperience);
				// Hands the scratch stream back to the shared pool for the next Serialize call.
				pb::ProtocolParser.Stack.Push(msStack);
			}
			
			public static byte[] SerializeToBytes(global::Platforms.Douyin.Proto.User.AnchorLevel instance)
			{
				using (var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			/// <summary>
			/// Prefixes the full serialized size of the message. The nested Image prefixes stay
			/// inside the body and are counted in that size.
			/// </summary>
			public static void SerializeLengthDelimited(Stream stream, global::Platforms.Douyin.Proto.User.AnchorLevel instance)
			{
        byte[] data = SerializeToBytes(instance);
          pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
          stream.Write(data, 0, data.Length);
			}
		}
			
		public partial class AuthorStats
		{
			public long VideoTotalCount { get; set; }
			public long VideoTotalPlayCount { get; set; }
			public long VideoTotalShareCount { get; set; }
			public long VideoTotalSeriesCount { get; set; }
			public long VarietyShowPlayCount { get; set; }

			/// <summary>
			/// Creates a fresh AuthorStats and fills it through the Deserialize overload that takes
			/// an instance.
			/// </summary>
			public static global::Platforms.Douyin.Proto.User.AuthorStats Deserialize(Stream stream)
      {
        global::Platforms.Douyin.Proto.User.AuthorStats instance = new global::Platforms.Douyin.Proto.User.AuthorStats();
        Deserialize(stream, instance);
        return instance;
      }

      /// <summary>
      /// Creates a fresh AuthorStats and fills it through the length-delimited overload that takes
      /// an instance.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AuthorStats DeserializeLengthDelimited(Stream stream)
      {
        global::Platforms.Douyin.Proto.User.AuthorStats instance = new global::Platforms.Douyin.Proto.User.AuthorStats();
        DeserializeLengthDelimited(stream, instance);
        return instance;
      }

      /// <summary>
      /// Creates a fresh AuthorStats and fills it through the overload that takes a byte count and
      /// an instance.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AuthorStats DeserializeLength(Stream stream, int length)
      {
        global::Platforms.Douyin.Proto.User.AuthorStats instance = new global::Platforms.Douyin.Proto.User.AuthorStats();
        DeserializeLength(stream, length, instance);
        return instance;
      }

      /// <summary>
      /// Wraps the array in a MemoryStream that is disposed once the read finishes.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AuthorStats Deserialize(byte[] buffer)
      {
        global::Platforms.Douyin.Proto.User.AuthorStats instance = new global::Platforms.Douyin.Proto.User.AuthorStats();
        using (var ms = new MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }

      /// <summary>
      /// Fills the caller's instance instead of a new one and returns that same instance.
      /// </summary>
      public static global::Platforms.Douyin.Proto.User.AuthorStats Deserialize(byte[] buffer, global::Platforms.Douyin.Proto.User.AuthorStats instance)
      {
        using (var ms = new MemoryStream(buffer))
          Deserialize(ms, instance);
        return instance;
      }
		}
		
		#endregion
	}
}

#endregion
