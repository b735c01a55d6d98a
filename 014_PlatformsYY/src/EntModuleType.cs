/*
 * Module ids, the values that go into ModuleHeader.moduleId and into ModuleEvent's per-module
 * event names.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class EntModuleType{
		/// <summary>
		/// YYCOM_ACTIVITY and SUPER_BOY both hold 2200, so an id of 2200 cannot be mapped back to a
		/// single name.
		/// </summary>
		internal static uint YYCOM_ACTIVITY = 2200;//游戏模块
	    internal static uint LUCKY_STAR = 3306;//打星
        internal static uint CLIENT_CONSUME_RANK = 2234;
		internal static uint FLOWER = 2003;//鲜花 
		internal static uint CARD = 2005;
		internal static uint GIFT = 2008;//礼物模块类型
		internal static uint VIDEO = 2009;//视频模块
		internal static uint CONTRIBUTING_LIST = 2011;//礼物贡献榜
		internal static uint SHOUT = 2012;
		/// <summary>
		/// PARK and CAR_SHOW both hold 2013.
		/// </summary>
		internal static uint PARK = 2013;
		internal static uint ACTIVITY = 2015;
		internal static uint LIVING_ROOM = 2018;
        internal static uint MEDAL = 2019;
        /// <summary>
        /// BASE_CHANNEL_MODULES and TOP_BAR, at 99999 and 99998, lie far outside the 2000–3306
        /// range of the other ids.
        /// </summary>
        internal static uint BASE_CHANNEL_MODULES = 99999;
        internal static uint TOP_BAR = 99998;
        internal static uint MODULE_ID_SUBAREA = 2100;//频道蓝色分区
		internal static uint CHAT = 2101;//聊天模块
		internal static uint CAR_SHOW = 2013;//座驾
		internal static uint SUPER_BOY = 2200;//超男超女

		internal static uint ENT_ADVERT = 2026;//公会中心顶部
		
	}
}
