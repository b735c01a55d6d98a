/*
 * Base event with an untyped payload and a string type.
 */
namespace Platforms.YY
{
	using System.Net.Sockets;

	using Calabash.YYConnector;

	internal class BaseEvent
	{
		/// <summary>
		/// data is plain object, so the reader must cast it.
		/// </summary>
		protected internal object data;
		protected internal string type;
	}
}
