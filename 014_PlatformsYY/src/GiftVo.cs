/*
 * Plain data holder for one gift's type, name, grade, price, descriptions and image locations.
 */
namespace Platforms.YY {
	using System.Collections.Generic;
	using System.Net.Sockets;
	
	using Calabash.YYConnector;

	class GiftVo{
		internal uint type;
		/// <summary>
		/// name, number and firstRowDescText start as empty strings, while desc and every URL and
		/// path field start as null. Check for null before using the latter.
		/// </summary>
		internal string name = "";
		internal uint grade = 0;
		internal double price = 0;
		internal string number = "";
		internal string desc;
		internal uint freeCount = 0;
		/// <summary>
		/// descArry starts as an empty list rather than null.
		/// </summary>
		internal IList<string> descArry = new List<string>();
		internal string firstRowDescText = "";
		internal string iconUrl;
		internal string imageUrl;
		internal string iconPath;
		internal string imgPath;
		internal string propClass;
        internal string minIconUrl;
	    internal string minImageUrl;
	}
}
