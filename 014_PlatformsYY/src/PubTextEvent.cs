/*
 * Public text message event with sender details, message bytes and font settings.
 */
namespace Platforms.YY {
	using System.Net.Sockets;

	class PubTextEvent : ProtoEvent{
		internal uint uid = 0;
		internal uint sid = 0;
		internal uint imid = 0;
		internal uint gender = 0;
		internal uint role = 0;
		/// <summary>
		/// nick, msg and extend are raw bytes and start as empty arrays, so no text encoding is
		/// applied here.
		/// </summary>
		internal byte[] nick = new byte[]{};
		internal byte[] msg = new byte[]{};
		internal uint jifen = 0;
		internal byte[] extend = new byte[]{};
		internal uint font_effects = 0;
		internal string font_name = string.Empty;
		internal uint clr = 0;
		internal uint height = 0;
		/// <summary>
		/// Every instance gets reqtype EVENT_SERVICE_PUBLICTEXT, which is 256 | 3 = 259.
		/// </summary>
		internal PubTextEvent(){
			reqtype = ProtoEventType.EVENT_SERVICE_PUBLICTEXT;
		}
	}
}
