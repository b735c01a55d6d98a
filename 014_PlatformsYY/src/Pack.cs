/*
 * Empty subclass of YYMemoryStream used as the stream packets are written into.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	
	class Pack: YYMemoryStream {
		internal Pack() {}	
	}
}
