/*
 * YYMemoryStream over a received byte array, read by Response and the headers.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class Unpack : YYMemoryStream{
		internal Unpack(byte[] data):base(data) {}
	}
}
