/*
 * Carries room page data; ROOM supplies the room, owner and gift config fields.
 */
using Calabash.Platform.Model;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Douyu.Model
{
	class WebData
	{
		string HtmlText;
		internal JObject ROOM;

		public WebData()
		{
		}
	}
}
