using System.IO;

using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;

namespace Platforms.Zhangyu.Dalrono.Test
{
	/// <summary>
	/// Body of a PbData packet: a join request sent to the server, or a chat pushed by it.
	/// </summary>
	internal class PbObject
	{
		public PbJoin Join { get; set; }

		public PbChat Chat { get; set; }

		internal static PbObject Deserialize(byte[] buffer)
		{
			var instance = new PbObject();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		internal static PbObject Deserialize(Stream stream, PbObject instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					case 10:
						if(instance.Join == null)
							instance.Join = PbJoin.DeserializeLengthDelimited(stream);
						else
							PbJoin.DeserializeLengthDelimited(stream, instance.Join);
						continue;
					case 18:
						if(instance.Chat == null)
							instance.Chat = PbChat.DeserializeLengthDelimited(stream);
						else
							PbChat.DeserializeLengthDelimited(stream, instance.Chat);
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

		internal static void Serialize(Stream stream, PbObject instance)
		{
			var stack = ProtocolParser.Stack.Pop();
			if(instance.Join != null)
			{
				stream.WriteByte(0x0a);
				stack.SetLength(0);
				PbJoin.Serialize(stack, instance.Join);
				ProtocolParser.WriteUInt32(stream, (uint)stack.Length);
				stack.WriteTo(stream);
			}
			ProtocolParser.Stack.Push(stack);
		}

		internal static byte[] SerializeToBytes(PbObject instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
	}
}
