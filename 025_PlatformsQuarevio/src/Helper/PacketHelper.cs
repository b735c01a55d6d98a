using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Proto2;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
namespace Platforms.Quarevio.Helper
{
	/// <summary>
	/// Frames packets as: 2-byte total length, 'W', 2-byte head length, head, 2-byte body length,
	/// body, 'M'. All lengths are big-endian.
	/// </summary>
	static class PacketHelper
	{
		internal static void Send(this INetLink link, Packet packet)
		{
			MemoryStream memoryStream = new MemoryStream();
			// This writes a zero placeholder for the total length, which is only known once the
			// 'M' trailer is written.
			byte[] array = BitConverter.GetBytes((ushort)0).Reverse<byte>().ToArray();
			memoryStream.Write(array, 0, array.Length);
			memoryStream.WriteByte(Convert.ToByte('W'));
			byte[] array2 = packet.head.SerializeToBytes();
			// Reversing the BitConverter output gives big-endian order on a little-endian host.
			// Each length field is 16 bits, so it holds at most 65535.
			array = BitConverter.GetBytes((ushort)array2.Length).Reverse<byte>().ToArray();
			memoryStream.Write(array, 0, array.Length);
			memoryStream.Write(array2, 0, array2.Length);
			array = BitConverter.GetBytes((ushort)packet.body.Length).Reverse<byte>().ToArray();
			memoryStream.Write(array, 0, array.Length);
			memoryStream.Write(packet.body, 0, packet.body.Length);
			memoryStream.WriteByte(Convert.ToByte('M'));
			// Rewinds and overwrites the placeholder. The total counts the length field itself:
			// head 10 and body 20 gives 2+1+2+10+2+20+1 = 38.
			memoryStream.Position = 0L;
			array = BitConverter.GetBytes((ushort)memoryStream.Length).Reverse<byte>().ToArray();
			memoryStream.Write(array, 0, array.Length);
			link.Send(new ByteArrayLinkData
			{
				Data = memoryStream.ToArray()
			});
		}
		internal static Packet ToPacket(this byte[] data)
		{
			MemoryStream memoryStream = new MemoryStream(data);
			// Skips the 2-byte total length and the 'W' marker. The trailing 'M' is never read.
			memoryStream.Position += 3L;
			byte[] array = new byte[2];
			memoryStream.Read(array, 0, array.Length);
			ushort num = BitConverter.ToUInt16(array.Reverse<byte>().ToArray(), 0);
			array = new byte[(int)num];
			memoryStream.Read(array, 0, array.Length);
			CSHead head = CSHead.Deserialize(array);
			array = new byte[2];
			memoryStream.Read(array, 0, array.Length);
			ushort num2 = BitConverter.ToUInt16(array.Reverse<byte>().ToArray(), 0);
			array = new byte[(int)num2];
			memoryStream.Read(array, 0, array.Length);
			byte[] body = array;
			return new Packet
			{
				head = head,
				body = body
			};
		}
		internal static byte[] defautGtKey = Encoding.UTF8.GetBytes("e#>&*m16");
		internal static string password = "111111";
	}
}
