/*
 * Outcome of a gift send: result code, gift type and count, sender and receiver, error text and
 * details.
 */
namespace Platforms.YY {
	using System.Collections.Generic;
	using System.Net.Sockets;

	using Calabash.YYConnector;

	class SendResult{
		internal uint result = 0;
        internal uint type = 0;
        internal uint num = 0;
		internal uint fromId = 0;
		/// <summary>
		/// fromName and errmsg start empty, while toName, detailInfo and gifVo start null.
		/// </summary>
		internal string fromName = "";
		internal string toName;
		
		internal string errmsg = "";
		internal uint toId = 0;
		internal uint toYYNumber = 0;
		internal IDictionary<string,string> detailInfo = null;
		internal GiftVo gifVo = null;
	}
}
