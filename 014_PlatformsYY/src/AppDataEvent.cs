/*
 * Protocol event that carries an app id and its raw message bytes.
 */
namespace Platforms.YY {
	using System.Net.Sockets;

	/// <summary>
	/// No constructor sets reqtype, so it stays at the ProtoEvent default of 0.
	/// </summary>
	class AppDataEvent : ProtoEvent{

		internal uint appId = 0;
		internal byte[] msg = new byte[]{};
		
	}
}
