/*
 * Converts a gift event message between Protocol Buffers wire bytes and a plain object, along with
 * its nested text-effect record. Every decode path runs one loop that reads a one-byte tag,
 * dispatches on it to fill a property, merges repeated nested messages into the object already
 * held, and skips tags it does not know. The paths differ only in where they stop: at end of
 * stream, after a varint length prefix, or after a length the caller gives. Encoding writes every
 * field in a fixed order and throws on null nested messages and strings. It borrows one scratch
 * MemoryStream from ProtocolParser.Stack to measure each nested message before copying it out
 * behind its length.
 */
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System.IO;
namespace Platforms.Douyin.Proto
{
	/// <summary>
	/// Scalar properties keep the last value read and stay zero until set. Common, ToUser, User and
	/// TextEffectField stay null unless their tag appears.
	/// </summary>
	public class GiftMessage
	{
		public Common Common { get; set; }
		/// <summary>
		/// Fields 2 to 6 are varints stored as long, and a wire value above long.MaxValue becomes
		/// negative through the cast in the decoders.
		/// </summary>
		public long GiftId { get; set; }
		public long FanTicketCount { get; set; }
		public long GroupCount { get; set; }
		public long RepeatCount { get; set; }
		public long ComboCount { get; set; }
		public User ToUser { get; set; }
		public User User { get; set; }
		/// <summary>
		/// Field 9. Decoding keeps only the low 32 bits of the varint, so -1, written as
		/// 18446744073709551615, reads back as -1.
		/// </summary>
		public int RepeatEnd { get; set; }
		public GiftMessage.TextEffect	TextEffectField { get; set; }
		
		/// <summary>
		/// Reads a message that fills the rest of the stream, stopping only when ReadByte returns
		/// -1.
		/// </summary>
		public static GiftMessage Deserialize(Stream stream)
		{
			GiftMessage instance = new GiftMessage();
			Deserialize(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// Expects a varint byte count in front of the message body.
		/// </summary>
		public static GiftMessage DeserializeLengthDelimited(Stream stream)
		{
			GiftMessage instance = new GiftMessage();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads exactly length bytes of body with no prefix, and the stream must expose Position.
		/// </summary>
		public static GiftMessage DeserializeLength(Stream stream, int length)
		{
			GiftMessage instance = new GiftMessage();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// Wraps the buffer in a MemoryStream so that the whole array is one message, and disposes
		/// the stream after decoding.
		/// </summary>
		public static GiftMessage Deserialize(byte[] buffer)
		{
			GiftMessage instance = new GiftMessage();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Merges into an existing instance. Properties absent from the buffer keep their values,
		/// and nested messages that are present merge into the objects already held.
		/// </summary>
		public static GiftMessage Deserialize(byte[] buffer, GiftMessage instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Loops until ReadByte reports end of stream, so the message must be the last thing in the
		/// stream. Reaching the end at a tag boundary finishes decoding without error.
		/// </summary>
		public static GiftMessage Deserialize(Stream stream, GiftMessage instance)
		{
			while (true)
			{
				// Each tag this class knows fits in one byte, because key = field << 3 | wire type
				// and fields 1 to 15 give keys below 128. For example, 82 = 10 << 3 | 2, which is
				// field 10, length-delimited.
				int key = stream.ReadByte();
				if (key == -1)
					break;
				switch (key)
				{
					default:
						// An unmatched first byte goes to ReadKey, which may read more bytes for a
						// multi-byte key. Field 0 is never valid, so it signals a misaligned
						// stream. The break leaves only the switch, so the while loop moves on to
						// the next tag after the skip.
						Key keyStruct = ProtocolParser.ReadKey((byte)key, stream);
						if (keyStruct.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, keyStruct);
						break;
						// Tag 10 is field 1, wire type 2: a length-prefixed Common. A second
						// occurrence merges into the existing object instead of replacing it.
						case 10:
						if(instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);

						continue;
					case 16:
						// Tags 16 through 48 are fields 2 to 6 as varints, and a repeated tag
						// overwrites the earlier value.
						instance.GiftId = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.FanTicketCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.GroupCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.RepeatCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						instance.ComboCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					// Tag 66 is field 8 and tag 58 is field 7, so ToUser has the higher field
					// number although it is declared first. Case order has no effect on dispatch.
					case 66:
						if(instance.ToUser == null)
							instance.ToUser = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.ToUser);

						continue;
					case 58:
						if(instance.User == null)
							instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);

						continue;
					case 72:
						instance.RepeatEnd = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					// Tag 82 decodes the nested TextEffect through that class's own
					// length-delimited reader, so its end is found from its prefix.
					case 82:
						if(instance.TextEffectField == null)
							instance.TextEffectField = GiftMessage.TextEffect.DeserializeLengthDelimited(stream);
						else
							GiftMessage.TextEffect.DeserializeLengthDelimited(stream, instance.TextEffectField);

						continue;
				}
				
			}
			
		
			return instance;
		}
	
		/// <summary>
		/// Reads the varint length prefix, then stops exactly at the computed end. For example, a
		/// prefix of 20 read when Position is 5 gives a limit of 25, and decoding ends when
		/// Position reaches 25.
		/// </summary>
		public static GiftMessage DeserializeLengthDelimited(Stream stream, GiftMessage instance)
		{
			long length = ProtocolParser.ReadUInt32(stream);
			// Position must be readable on the stream for this bound to be computed.
			long limit = stream.Position + length;
			while (true)
			{
				// Landing past the limit means a field crossed the declared end of the message. It
				// is rejected so that the bytes of whatever follows are not taken as part of this
				// message.
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				
				int key = stream.ReadByte();
				// Unlike the unbounded reader, end of stream before the limit is an error, because
				// the prefix promised more bytes.
				if (key == -1)
					throw new EndOfStreamException();
				switch (key)
				{
					default:
						// Unknown fields are handled as in the unbounded reader: decode the full
						// key, reject field 0, skip the value and loop again.
						Key keyStruct = ProtocolParser.ReadKey((byte)key, stream);
						if (keyStruct.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, keyStruct);
						break;
						case 10:
						if(instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);

						continue;
					case 16:
						instance.GiftId = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.FanTicketCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.GroupCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.RepeatCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						instance.ComboCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:
						if(instance.ToUser == null)
							instance.ToUser = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.ToUser);

						continue;
					case 58:
						if(instance.User == null)
							instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);

						continue;
					case 72:
						instance.RepeatEnd = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 82:
						if(instance.TextEffectField == null)
							instance.TextEffectField = GiftMessage.TextEffect.DeserializeLengthDelimited(stream);
						else
							GiftMessage.TextEffect.DeserializeLengthDelimited(stream, instance.TextEffectField);

						continue;
				}
				
			}
			
		
			return instance;
		}

		/// <summary>
		/// Runs the same bounded loop as the length-delimited reader, but takes the body length
		/// from the caller instead of reading a prefix.
		/// </summary>
		public static GiftMessage DeserializeLength(Stream stream, int length, GiftMessage instance)
		{
			// Example: with Position 100 and length 12, the loop ends at 112 and throws if a field
			// carries it to 113 or beyond.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				
				int key = stream.ReadByte();
				if (key == -1)
					throw new EndOfStreamException();
				switch (key)
				{
					default:
						Key keyStruct = ProtocolParser.ReadKey((byte)key, stream);
						if (keyStruct.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, keyStruct);
						break;
						case 10:
						if(instance.Common == null)
							instance.Common = Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.Common.DeserializeLengthDelimited(stream, instance.Common);

						continue;
					case 16:
						instance.GiftId = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.FanTicketCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.GroupCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						instance.RepeatCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						instance.ComboCount = (long)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:
						if(instance.ToUser == null)
							instance.ToUser = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.ToUser);

						continue;
					case 58:
						if(instance.User == null)
							instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
						else
							Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);

						continue;
					case 72:
						instance.RepeatEnd = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 82:
						if(instance.TextEffectField == null)
							instance.TextEffectField = GiftMessage.TextEffect.DeserializeLengthDelimited(stream);
						else
							GiftMessage.TextEffect.DeserializeLengthDelimited(stream, instance.TextEffectField);

						continue;
				}
				
			}
			
		
			return instance;
		}

		/// <summary>
		/// Writes every field each time, zero-valued scalars included, in declaration order. The
		/// key bytes match the decoder cases; for example, 0x42 = 66 for ToUser comes before 0x3a =
		/// 58 for User.
		/// </summary>
		public static void Serialize(Stream stream, GiftMessage instance)
		{
      // One pooled MemoryStream serves all four nested messages in turn. Each is cleared with
      // SetLength(0), filled, measured and copied out before the next one reuses the stream, which
      // goes back to the stack at the end.
      MemoryStream ms1 = ProtocolParser.Stack.Pop();
      var field_Common = instance.Common;
			// A null nested message throws before anything for its field is written. Fields
			// written earlier have already reached the output stream.
			if (field_Common == null)
				throw new ProtocolBufferException("Common is required by the proto specification.");
			stream.WriteByte(0x0a);
			ms1.SetLength(0);
			Platforms.Douyin.Proto.Common.Serialize(ms1, field_Common);
			// The nested body goes to the scratch stream first because its byte length must be
			// written as a varint ahead of the body.
			uint pbn1 = (uint)ms1.Length;
			ProtocolParser.WriteUInt32(stream, pbn1);
			ms1.WriteTo(stream);
			stream.WriteByte(0x10);
			// Negative longs are cast to ulong and go out as ten-byte varints, and the decoders'
			// cast back to long restores them.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.GiftId);
			stream.WriteByte(0x18);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.FanTicketCount);
			stream.WriteByte(0x20);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.GroupCount);
			stream.WriteByte(0x28);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.RepeatCount);
			stream.WriteByte(0x30);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ComboCount);
      var field_ToUser = instance.ToUser;
			if (field_ToUser == null)
				throw new ProtocolBufferException("ToUser is required by the proto specification.");
			stream.WriteByte(0x42);
			ms1.SetLength(0);
			Platforms.Douyin.Proto.User.Serialize(ms1, field_ToUser);
			uint pbn2 = (uint)ms1.Length;
			ProtocolParser.WriteUInt32(stream, pbn2);
			ms1.WriteTo(stream);
      var field_User = instance.User;
			if (field_User == null)
				throw new ProtocolBufferException("User is required by the proto specification.");
			stream.WriteByte(0x3a);
			ms1.SetLength(0);
			Platforms.Douyin.Proto.User.Serialize(ms1, field_User);
			uint pbn3 = (uint)ms1.Length;
			ProtocolParser.WriteUInt32(stream, pbn3);
			ms1.WriteTo(stream);
			stream.WriteByte(0x48);
			// RepeatEnd is sign-extended to ulong here, which pairs with the int cast in the
			// decoders.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.RepeatEnd);
      var field_TextEffectField = instance.TextEffectField;
			if (field_TextEffectField == null)
				throw new ProtocolBufferException("TextEffectField is required by the proto specification.");
			stream.WriteByte(0x52);
			ms1.SetLength(0);
			GiftMessage.TextEffect.Serialize(ms1, field_TextEffectField);
			uint pbn4 = (uint)ms1.Length;
			ProtocolParser.WriteUInt32(stream, pbn4);
			ms1.WriteTo(stream);
      // Returns the scratch stream to the shared stack for the next Serialize call.
      ProtocolParser.Stack.Push(ms1);
		}

		/// <summary>
		/// Encodes into a fresh MemoryStream and copies the written bytes into an array of exactly
		/// that size.
		/// </summary>
		public static byte[] SerializeToBytes(GiftMessage instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Serializes to an array first so the byte count is known before the varint length prefix
		/// is written. DeserializeLengthDelimited reads this layout back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, GiftMessage instance)
		{
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		
	    /// <summary>
	    /// Nested record carried in field 10 of the outer message. It follows the same decode and
	    /// encode pattern, with every field an int or string apart from the Image and Text
	    /// messages.
	    /// </summary>
	    public class TextEffect
	    {
	    	/// <summary>
	    	/// The decoder keys give these field numbers: Text 1, TextFontSize 2, Backaground 3,
	    	/// Start 4, Duration 5, X 6, Y 7, Width 8, Height 9, ShadowDx 10, ShadowDy 11,
	    	/// ShadowRadius 12, ShadowColor 13, StrokeColor 14, StrokeWidth 15.
	    	/// </summary>
	    	public Platforms.Douyin.Proto.Image Backaground { get; set; }
	    	public int Duration { get; set; }
	    	public int Height { get; set; }
	    	/// <summary>
	    	/// ShadowColor and StrokeColor are required by Serialize, which throws if either is
	    	/// null.
	    	/// </summary>
	    	public string ShadowColor { get; set; }
	    	public int ShadowDx { get; set; }
	    	public int ShadowDy { get; set; }
	    	public int ShadowRadius { get; set; }
	    	public int Start { get; set; }
	    	public string StrokeColor { get; set; }
	    	public int StrokeWidth { get; set; }
	    	public Platforms.Douyin.Proto.Text Text { get; set; }
	    	public int TextFontSize { get; set; }
	    	public int Width { get; set; }
	    	public int X { get; set; }
	    	public int Y { get; set; }
	    	
			/// <summary>
			/// Decodes until the stream ends, through the overload that takes an instance.
			/// </summary>
			public static GiftMessage.TextEffect Deserialize(Stream stream)
			{
				GiftMessage.TextEffect instance = new GiftMessage.TextEffect();
				Deserialize(stream, instance);
				return instance;
			}
			
			public static GiftMessage.TextEffect DeserializeLengthDelimited(Stream stream)
			{
				GiftMessage.TextEffect instance = new GiftMessage.TextEffect();
				DeserializeLengthDelimited(stream, instance);
				return instance;
			}
			
			public static GiftMessage.TextEffect DeserializeLength(Stream stream, int length)
			{
				GiftMessage.TextEffect instance = new GiftMessage.TextEffect();
				DeserializeLength(stream, length, instance);
				return instance;
			}
			
			public static GiftMessage.TextEffect Deserialize(byte[] buffer)
			{
				GiftMessage.TextEffect instance = new GiftMessage.TextEffect();
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			public static GiftMessage.TextEffect Deserialize(byte[] buffer, GiftMessage.TextEffect instance)
			{
				using (var ms = new MemoryStream(buffer))
					Deserialize(ms, instance);
				return instance;
			}

			/// <summary>
			/// Same loop as the outer Deserialize: read tags until ReadByte returns -1, skip
			/// unknown fields, and merge repeated Image and Text messages into the existing
			/// objects.
			/// </summary>
			public static GiftMessage.TextEffect Deserialize(Stream stream, GiftMessage.TextEffect instance)
			{
				while (true)
				{
					// Key 120 = 15 << 3 | 0 is StrokeWidth, the highest field here and the last
					// whose key fits in one byte. A field of 16 or more would arrive as a
					// multi-byte key and fall to default.
					int key = stream.ReadByte();
					if (key == -1)
						break;
					switch (key)
					{
						default:
							Key keyStruct = ProtocolParser.ReadKey((byte)key, stream);
							if (keyStruct.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, keyStruct);
							break;
							case 26:
							if(instance.Backaground == null)
								instance.Backaground = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.Backaground);

							continue;
						case 40:
							// Int fields take the low 32 bits of the varint, so values written
							// from negative ints round-trip.
							instance.Duration = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 72:
							instance.Height = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 106:
							// String fields use wire type 2: 106 = 13 << 3 | 2 and 114 = 14 << 3 |
							// 2.
							instance.ShadowColor = ProtocolParser.ReadString(stream);
							continue;
						case 80:
							instance.ShadowDx = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 88:
							instance.ShadowDy = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 96:
							instance.ShadowRadius = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.Start = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 114:
							instance.StrokeColor = ProtocolParser.ReadString(stream);
							continue;
						case 120:
							instance.StrokeWidth = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 10:
							if(instance.Text == null)
								instance.Text = Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream);
							else
								Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream, instance.Text);

							continue;
						case 16:
							instance.TextFontSize = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 64:
							instance.Width = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 48:
							instance.X = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 56:
							instance.Y = (int)ProtocolParser.ReadUInt64(stream);
							continue;
					}
					
				}
				
			
				return instance;
			}
		
			/// <summary>
			/// Bounded by a varint prefix. GiftMessage calls this reader for tag 82.
			/// </summary>
			public static GiftMessage.TextEffect DeserializeLengthDelimited(Stream stream, GiftMessage.TextEffect instance)
			{
				long length = ProtocolParser.ReadUInt32(stream);
				long limit = stream.Position + length;
				while (true)
				{
					if (stream.Position >= limit)
						if (stream.Position == limit)
							break;
						else
							throw new ProtocolBufferException("Read past max limit");
					
					// End of stream inside the declared length throws instead of returning a
					// partial record.
					int key = stream.ReadByte();
					if (key == -1)
						throw new EndOfStreamException();
					switch (key)
					{
						default:
							Key keyStruct = ProtocolParser.ReadKey((byte)key, stream);
							if (keyStruct.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, keyStruct);
							break;
							case 26:
							if(instance.Backaground == null)
								instance.Backaground = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.Backaground);

							continue;
						case 40:
							instance.Duration = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 72:
							instance.Height = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 106:
							instance.ShadowColor = ProtocolParser.ReadString(stream);
							continue;
						case 80:
							instance.ShadowDx = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 88:
							instance.ShadowDy = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 96:
							instance.ShadowRadius = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.Start = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 114:
							instance.StrokeColor = ProtocolParser.ReadString(stream);
							continue;
						case 120:
							instance.StrokeWidth = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 10:
							if(instance.Text == null)
								instance.Text = Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream);
							else
								Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream, instance.Text);

							continue;
						case 16:
							instance.TextFontSize = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 64:
							instance.Width = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 48:
							instance.X = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 56:
							instance.Y = (int)ProtocolParser.ReadUInt64(stream);
							continue;
					}
					
				}
				
			
				return instance;
			}

			/// <summary>
			/// Bounded by a length the caller gives, and no prefix is read.
			/// </summary>
			public static GiftMessage.TextEffect DeserializeLength(Stream stream, int length, GiftMessage.TextEffect instance)
			{
				long limit = stream.Position + length;
				while (true)
				{
					if (stream.Position >= limit)
						if (stream.Position == limit)
							break;
						else
							throw new ProtocolBufferException("Read past max limit");
					
					int key = stream.ReadByte();
					if (key == -1)
						throw new EndOfStreamException();
					switch (key)
					{
						default:
							Key keyStruct = ProtocolParser.ReadKey((byte)key, stream);
							if (keyStruct.Field == 0)
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							ProtocolParser.SkipKey(stream, keyStruct);
							break;
							case 26:
							if(instance.Backaground == null)
								instance.Backaground = Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream);
							else
								Platforms.Douyin.Proto.Image.DeserializeLengthDelimited(stream, instance.Backaground);

							continue;
						case 40:
							instance.Duration = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 72:
							instance.Height = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 106:
							instance.ShadowColor = ProtocolParser.ReadString(stream);
							continue;
						case 80:
							instance.ShadowDx = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 88:
							instance.ShadowDy = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 96:
							instance.ShadowRadius = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 32:
							instance.Start = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 114:
							instance.StrokeColor = ProtocolParser.ReadString(stream);
							continue;
						case 120:
							instance.StrokeWidth = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 10:
							if(instance.Text == null)
								instance.Text = Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream);
							else
								Platforms.Douyin.Proto.Text.DeserializeLengthDelimited(stream, instance.Text);

							continue;
						case 16:
							instance.TextFontSize = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 64:
							instance.Width = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 48:
							instance.X = (int)ProtocolParser.ReadUInt64(stream);
							continue;
						case 56:
							instance.Y = (int)ProtocolParser.ReadUInt64(stream);
							continue;
					}
					
				}
				
			
				return instance;
			}

			/// <summary>
			/// Emits fields in declaration order, not field-number order. Decoding accepts any
			/// order, so round trips still match.
			/// </summary>
			public static void Serialize(Stream stream, GiftMessage.TextEffect instance)
			{
	          // The scratch stream is used first for Backaground and then for Text, and it is
	          // cleared before each use.
	          MemoryStream ms1 = ProtocolParser.Stack.Pop();
	          var field_Backaground = instance.Backaground;
				if (field_Backaground == null)
					throw new ProtocolBufferException("Backaground is required by the proto specification.");
				stream.WriteByte(0x1a);
				ms1.SetLength(0);
				Platforms.Douyin.Proto.Image.Serialize(ms1, field_Backaground);
				uint pbn1 = (uint)ms1.Length;
				ProtocolParser.WriteUInt32(stream, pbn1);
				ms1.WriteTo(stream);
				stream.WriteByte(0x28);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Duration);
				stream.WriteByte(0x48);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Height);
	          var field_ShadowColor = instance.ShadowColor;
				if (field_ShadowColor == null)
					throw new ProtocolBufferException("ShadowColor is required by the proto specification.");
				stream.WriteByte(0x6a);
				// The string goes out as UTF-8 bytes after its length-delimited key byte.
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(field_ShadowColor));
				stream.WriteByte(0x50);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.ShadowDx);
				stream.WriteByte(0x58);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.ShadowDy);
				stream.WriteByte(0x60);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.ShadowRadius);
				stream.WriteByte(0x20);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Start);
	          var field_StrokeColor = instance.StrokeColor;
				if (field_StrokeColor == null)
					throw new ProtocolBufferException("StrokeColor is required by the proto specification.");
				stream.WriteByte(0x72);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(field_StrokeColor));
				stream.WriteByte(0x78);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.StrokeWidth);
	          var field_Text = instance.Text;
				if (field_Text == null)
					throw new ProtocolBufferException("Text is required by the proto specification.");
				stream.WriteByte(0x0a);
				ms1.SetLength(0);
				Platforms.Douyin.Proto.Text.Serialize(ms1, field_Text);
				uint pbn2 = (uint)ms1.Length;
				ProtocolParser.WriteUInt32(stream, pbn2);
				ms1.WriteTo(stream);
				stream.WriteByte(0x10);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.TextFontSize);
				stream.WriteByte(0x40);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Width);
				stream.WriteByte(0x30);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.X);
				stream.WriteByte(0x38);
				ProtocolParser.WriteUInt64(stream, (ulong)instance.Y);
	          ProtocolParser.Stack.Push(ms1);
			}

			/// <summary>
			/// Same as the outer SerializeToBytes: encode into a fresh MemoryStream and return its
			/// bytes.
			/// </summary>
			public static byte[] SerializeToBytes(GiftMessage.TextEffect instance)
			{
				using (var ms = new MemoryStream())
				{
					Serialize(ms, instance);
					return ms.ToArray();
				}
			}
			
			/// <summary>
			/// Writes the length first and then the body, the layout that GiftMessage field 10
			/// carries.
			/// </summary>
			public static void SerializeLengthDelimited(Stream stream, GiftMessage.TextEffect instance)
			{
				byte[] data = SerializeToBytes(instance);
				ProtocolParser.WriteUInt32(stream, (uint)data.Length);
				stream.Write(data, 0, data.Length);
			}
			
			/// <summary>
			/// Leaves every property at its default: nested messages and strings null, ints zero.
			/// Serialize throws on such an instance until the four reference properties are set.
			/// </summary>
			public TextEffect()
			{
			}
		
	
	    }

	}
	
}
#pragma warning restore 612, 618
