using System.Collections.Generic;
using System.IO;
using Platforms.Yingke.SilentOrbit.ProtocolBuffers;

namespace Platforms.Yingke.InkeMessage
{
	/// <summary>
	/// Body of a buzmsg package: the room's business messages, repeated field 1 (key byte 10), each
	/// length-prefixed.
	/// </summary>
	internal class MessageBody
	{
		public List<BusinessMessage> Buzm { get; set; }

		internal static MessageBody Deserialize(byte[] buffer)
		{
			MessageBody instance = new MessageBody();
			instance.Buzm = new List<BusinessMessage>();
			using (var stream = new MemoryStream(buffer))
			{
				while (true)
				{
					int keyByte = stream.ReadByte();
					if (keyByte == -1)
						break;
					switch (keyByte)
					{
						case 10:
							instance.Buzm.Add(BusinessMessage.DeserializeLengthDelimited(stream));
							continue;
						default:
							Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
							switch (key.Field)
							{
								case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
								default:
									ProtocolParser.SkipKey(stream, key);
									continue;
							}
					}
				}
			}
			return instance;
		}
	}
}
