/*
 * Frames outgoing packets for the link and unpacks incoming frames into a CSHead plus a raw body.
 * It also holds the fixed key and password that the request and response helpers use before a
 * session key exists. A frame is a 2-byte total length, the byte 'W', a 2-byte head length, the
 * serialized head, a 2-byte body length, the body, and a closing 'M'. Every length is written
 * byte-reversed from BitConverter order, which is big-endian on a little-endian host.
 */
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
	static class PacketHelper
	{
		internal static void Send(this INetLink link, Packet packet)
		{
			// The total length is unknown until everything is written, so a zero placeholder goes
			// first and is overwritten at the end.
			MemoryStream memoryStream = new MemoryStream();
			byte[] lengthBytes = BitConverter.GetBytes((ushort)0).Reverse<byte>().ToArray();
			memoryStream.Write(lengthBytes, 0, lengthBytes.Length);
			memoryStream.WriteByte(Convert.ToByte('W'));
			byte[] headBytes = packet.head.SerializeToBytes();
			lengthBytes = BitConverter.GetBytes((ushort)headBytes.Length).Reverse<byte>().ToArray();
			memoryStream.Write(lengthBytes, 0, lengthBytes.Length);
			memoryStream.Write(headBytes, 0, headBytes.Length);
			lengthBytes = BitConverter.GetBytes((ushort)packet.body.Length).Reverse<byte>().ToArray();
			memoryStream.Write(lengthBytes, 0, lengthBytes.Length);
			memoryStream.Write(packet.body, 0, packet.body.Length);
			memoryStream.WriteByte(Convert.ToByte('M'));
			memoryStream.Position = 0L;
			// The total counts its own two bytes and both markers: a 10-byte head and a 20-byte
			// body give 2+1+2+10+2+20+1 = 38. All lengths are cast to ushort, so a frame over
			// 65535 bytes wraps.
			lengthBytes = BitConverter.GetBytes((ushort)memoryStream.Length).Reverse<byte>().ToArray();
			memoryStream.Write(lengthBytes, 0, lengthBytes.Length);
			link.Send(new ByteArrayLinkData
			{
				Data = memoryStream.ToArray()
			});
		}
		internal static Packet ToPacket(this byte[] data)
		{
			MemoryStream memoryStream = new MemoryStream(data);
			// Steps past the 2-byte total length and the 'W' marker without reading them, so
			// parsing goes only by the head and body lengths.
			memoryStream.Position += 3L;
			byte[] buffer = new byte[2];
			memoryStream.Read(buffer, 0, buffer.Length);
			ushort headLength = BitConverter.ToUInt16(buffer.Reverse<byte>().ToArray(), 0);
			buffer = new byte[headLength];
			memoryStream.Read(buffer, 0, buffer.Length);
			CSHead head = CSHead.Deserialize(buffer);
			buffer = new byte[2];
			memoryStream.Read(buffer, 0, buffer.Length);
			ushort bodyLength = BitConverter.ToUInt16(buffer.Reverse<byte>().ToArray(), 0);
			buffer = new byte[bodyLength];
			memoryStream.Read(buffer, 0, buffer.Length);
			return new Packet
			{
				head = head,
				body = buffer
			};
		}
		/// <summary>
		/// DES key for the token request and the TCP access request, which are sent before the
		/// server has issued a session key.
		/// </summary>
		internal static byte[] defautGtKey = Encoding.UTF8.GetBytes("e#>&*m16");
		/// <summary>
		/// Sent as the token request's password, and also hashed twice with MD5 to decrypt the key
		/// returned in the token response.
		/// </summary>
		internal static string password = "111111";
	}
}
