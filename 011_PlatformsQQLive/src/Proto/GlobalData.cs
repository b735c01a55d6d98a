/*
 * Holds process-wide settings as mutable static fields: protocol and player version strings,
 * relative API paths, playback and chat display options, and runtime flags. Of these, the request
 * builders read only VERSION and SWF_VERSION, which go into the login message. No field is
 * readonly, so any code in the assembly can reassign a value and every later reader sees the
 * change. The values therefore act as shared state rather than constants.
 */
namespace Platforms.QQ.Live.Proto
{
	/// <summary>
	/// The class itself is not static, but every member is, so an instance would carry no data of
	/// its own.
	/// </summary>
	internal class GlobalData
	{
		internal static string SWF_VERSION = "2017081401";//player version
		/// <summary>
		/// Static initializers run in textual order, so SWF_VERSION is already set here and the
		/// result is the prefix followed by "2017081401". If this line were moved above
		/// SWF_VERSION, it would concatenate null and keep only the prefix.
		/// </summary>
		internal static string PLAYER_VERSION = "Douyu_"+SWF_VERSION;
		internal static string VERSION = "20150929";//agreement version
		internal static string ASSETS_VERSION = "v1.6";// assets version

		/// <summary>
		/// These entries are paths only, each starting with "/" and carrying no scheme or host, so
		/// a full address needs a host placed before them.
		/// </summary>
		internal static string RECOMMEND_API = "/swf_api/getRoomCloseVod";
		internal static string CLOSE_RECOMMEND_VOD = "/lapi/athena/room/closeRecommVod"; //请求推荐荧屏
		internal static string backApi = "/lapi/live/getPlay";
		internal static string SHARE_API = "/swf_api/room";
		internal static string FulllSCeenSHARE_API = "/member/liveInfo/getUserGuessLike";//全屏版分享信息接口
		internal static string USER_P2P_INFO = "/member/liveInfo/p2p"; // p2p数据
		internal static string PWD_CHECK_API = "/swf_api/checkPlayerPassword";//验证密码宿主
		internal static string TICKET_API = "/lapi/live/app/getTicketPlay";//防钩子
		internal static string HIDE_API = "/room/my_hide/room";//隐身
		internal static string FEEDBACK_API = "/api/network_stat_report/report";//反馈
		internal static string PECK_API = "/member/task/redPacketReceive";//抢红包宿主

		/* ==============================================CONFIG============================================== */

		internal static int MAX_FPS = 60;
		internal static bool isStageVideo = false;
		internal static int chatMaxChars = 50;
		internal static bool isChromeBrowser = false;//暂时没用
		internal static double textSizeValue = 28;
		internal static double textAlphaValue = 0.85;
		internal static int offsetUpHeight = 0;
		internal static int offsetDownHeight = 0;
		internal static int danmuModel = 1;//0:下载速度改动模式（8clock） 1:直播模式
		internal static int rateModel = 0;//0:无设置信息，1:本地保存速度选择超高清或超清、高清以上，2:选择低清
		internal static int hasMultirate = 0;//1:god模式，存在多视频流模式
		internal static int byteCount = 0;//推送的此级速度
		internal static int distanHeight = 42;

		internal static bool P2PStatus = false;
		internal static int CDNType = 0;//推送的cdn类型
		internal static bool isHSAdOK = false;
		internal static bool isPlayOK = false;
		internal static bool isDebug = false;
		internal static bool YCServer = true;//使用游船服务器标志
		internal static string FontStr = "";
		internal static bool isSecurError1 = false;//下载与安装20s提示
		internal static bool isSecurError2 = false;//是否弹出过setting的授权提示

		/// <summary>
		/// 3600 seconds is one hour.
		/// </summary>
		internal static int ILLEGAL_CLOSE_TIME = 3600;//违规房间关闭的时间，单位为秒

		internal static bool GPUStatus = true;//设置gpu加速开关
		internal static bool OldModel = false;//强制切换到flash通道模式
		internal static string prefix = "http://";
		internal static string getLoadingSwfUrlJsonUrl = "https://webconf.douyucdn.cn/package/live_room_flash.json";//加载swf资源的url
		internal static string VIVO_API = "/lapi/sign/brandapi/getinfo";
		internal static string GameAdInfo = "/lapi/sign/signapi/getinfo";
		internal static string GameAdLog = "/lapi/sign/signapi/rtpv";
		internal static string GameAdClick =  "/lapi/sign/signapi/click";
		internal static string PhoneGameInfo = "/lapi/sign/phonegameapi/getinfo";
		/// <summary>
		/// 600*1000 yields 600000, which is ten minutes if read as milliseconds.
		/// </summary>
		internal static int P2P_INFO_UPDATE_TIME = 600*1000; // 定期检测p2p时间
		/// <summary>
		/// Every key starts at zero. This is one shared dictionary instance, so a value written by
		/// one caller is seen by all others.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string,int> interceptStr=new System.Collections.Generic.Dictionary<string,int>{
			{"allGift",0},{"message",0},{"videoBroadcast",0},{"smallgift",0}
		};
		internal static string getOpenNobleConfigUrl = "resource/noble/opennotify/swf.json";

		internal static string athenaTimesLog = "/lapi/athena/room/dot";
		internal static string athenaTimesClickLog = "/lapi/athena/room/catch";

		internal static string yzRankJsonUrl = "https://webconflive.dz11.com/resource/common/swf/swfRankShow.json";//娱站榜单json地址        

		/* ==============================================全局参数============================================== */
		internal static int gameRecodiD = 1;
		internal static int stageWidth = 0;
		internal static int stageHeight = 0;
		internal static int MaxDanmuNum = 2;
		internal static bool isIe8OR9 = false;
		internal static bool haveChangeMultirates = false;
		internal static bool isActionFocus = true;
		internal static bool insterStatus = true;
		internal static bool inConnectMaiMai = false;	
		internal static int setKjj = -1;//快捷键字符串of小窗口口播控制; -1， 默认不开;0 , altKey和Ctrl组合; 1 ，altkey组合; ...
		internal static int rg=0;
		internal static int pg=0;
		/// <summary>
		/// Unlike the other strings here, domainName has no initializer, so it stays null until
		/// some code assigns it.
		/// </summary>
		internal static string domainName;
		internal static bool isPageFullScreen=false;
        /// <summary>
        /// dmstatus has no initializer and so starts as false.
        /// </summary>
        internal static bool dmstatus;
        internal static double VidoW=0;
        internal static double VidoH=0;
    }
}
