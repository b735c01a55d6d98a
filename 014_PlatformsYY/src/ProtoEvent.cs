/*
 * Base for protocol events, holding the request type id.
 */
namespace Platforms.YY {
	using System.Net.Sockets;

	class ProtoEvent{
		protected  internal uint reqtype = 0;
	}
}
