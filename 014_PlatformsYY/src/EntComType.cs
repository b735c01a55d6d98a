/*
 * Major (MAX_) and minor (MIN_) message type numbers.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class EntComType{
		/// <summary>
		/// App-ready and module-ready requests share major type 11. App-ready uses minor 1000 or
		/// 1101, and module-ready uses minor 1100.
		/// </summary>
		internal static uint MAX_REQ_APP_READY = 11;//请求应用初始化
		internal static uint MIN_REQ_APP_READY = 1000;
		internal static uint MIN_REQ_APP_READY2 = 1101;
		internal static uint MAX_REQ_MOUDULE_READY = 11;//请求模块初始化
		internal static uint MIN_REQ_MOUDULE_READY = 1100;
		/// <summary>
		/// Request puts 300 into the outer header's maxType whenever a module header is used.
		/// </summary>
		internal static uint MAX_RSP_COM = 300;//响应大类
    	/// <summary>
    	/// 101 is also Request's default headerMinType.
    	/// </summary>
    	internal static uint MIN_COMBO_USR_REQ_ACTION = 101;//请求的通信小类
		internal static uint MIN_COMBO_SRV_APP_ACTION = 102;//响应的通信小类
        internal static uint COMBO_SRV_APP_ACTION_ZIP = 120;//压缩消息
		internal static uint MIN_COMBO_RSP_APP_OPTION_BROADCAST = 106;//用户请求的消息被服务端广播的消息
		internal static uint MIN_COMBO_SRV_APP_MODULE_CONFIG = 103;//请求应用配置信息包的ound消息
		internal static uint MIN_COMBO_SRV_VIDEO_SUPPORT_MODE = 119;//频道模式
    }
}
