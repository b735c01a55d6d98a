/*
 * Event ids. Each one combines a code shifted into the upper bits with a service id (SVID_) in the
 * low byte.
 */
namespace Platforms.YY {
	using System.Net.Sockets;

	using Calabash.YYConnector;
	

	class ProtoEventType{
		/// <summary>
		/// The service ids 1–4 fit in the low eight bits, so (id &amp; 0xFF) gives the service and
		/// (id &gt;&gt; 8) gives the code.
		/// </summary>
		internal static uint SVID_LOGIN = 1;
		internal static uint SVID_SESSION = 2;
		internal static uint SVID_SERVICE = 3;
		/// <summary>
		/// Static initialisers run in textual order, so the SVID_ fields must stay above the ids
		/// that use them. Otherwise they would read 0. The ids are computed once, so later
		/// assignments to SVID_ fields do not change them.
		/// </summary>
		internal static uint SVID_MISC = 4;
		
		//////////////LoginController////////////////////////
		internal static uint EVENT_LOGIN_LOGINRES = 256 | SVID_LOGIN;
	    /// <summary>
	    /// Plain multiples of 256 are codes 1, 2, 3 and so on shifted by 8. EVENT_LOGIN_LOGOUT =
	    /// 512 | 1 = 513, and EVENT_FORCE_OUT = 1024 | 1 = 1025.
	    /// </summary>
	    internal static uint EVENT_LOGIN_LOGOUT = 512 | SVID_LOGIN;
	    internal static uint EVENT_LOGIN_GET_USERDETAIL = 768 | SVID_LOGIN;
		internal static uint EVENT_FORCE_OUT = 1024 | SVID_LOGIN;
	    internal static uint EVENT_UPDATE_MYINFO = 1280 | SVID_LOGIN;
		internal static uint EVENT_LOGIN_LOGIN_ERROR = 1536 | SVID_LOGIN;
		///////////////SessionController////////////////////
	    internal static uint EVENT_SESSION_JOIN = 256 | SVID_SESSION;
	    /// <summary>
	    /// Session codes 1–16 use the same pattern with service 2. EVENT_SESSION_STYLE_CHANGE =
	    /// 3840 | 2 = 3842, and EVENT_SESSION_DISABLE_VOICE = 4096 | 2 = 4098.
	    /// </summary>
	    internal static uint EVENT_SESSION_CHANGE_FOLDER = 512 | SVID_SESSION;
	    internal static uint EVENT_SESSION_GET_CHANINFO = 768 | SVID_SESSION;
	    internal static uint EVENT_SESSION_PLAY_STATUS = 1024 | SVID_SESSION;
	    internal static uint EVENT_SESSION_PLAY_VIDEO = 1280 | SVID_SESSION;
	    internal static uint EVENT_SESSION_GET_USERCOUNT = 1536 | SVID_SESSION;
	    internal static uint EVENT_SESSION_UPDATE_CHANNELINFO = 1792 | SVID_SESSION;
	    internal static uint EVENT_SESSION_GET_USERINFO = 2048 | SVID_SESSION;
	    internal static uint EVENT_SESSION_MUTI_JOIN_KICK = 2304 | SVID_SESSION;
	    internal static uint EVENT_SESSION_USER_BAN = 2560 | SVID_SESSION;
	    internal static uint EVENT_SESSION_USERLIST = 2816 | SVID_SESSION;
	    internal static uint EVENT_SESSION_USEREX_LIST = 3072 | SVID_SESSION;
	    internal static uint EVENT_SESSION_GET_CHAT_CTRL = 3328 | SVID_SESSION;
	    internal static uint EVENT_SESSION_SET_USER_SPEAKABLE = 3584 | SVID_SESSION;
	    internal static uint EVENT_SESSION_STYLE_CHANGE = 3840 | SVID_SESSION;//更换皮肤
	    internal static uint EVENT_SESSION_DISABLE_VOICE = 4096 | SVID_SESSION;
	    /// <summary>
	    /// Microphone events use codes from 1001 upward. EVENT_SESSION_MIC_JOIN = (1001 &lt;&lt; 8)
	    /// | 2 = 256256 + 2 = 256258.
	    /// </summary>
	    internal static uint EVENT_SESSION_MIC_JOIN = (1001 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_LEAVE = (1002 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_KICKOFF = (1003 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_DOUBLE_TIME = (1004 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_MUTE = (1005 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_TURN = (1006 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_TIMEOUT = (1007 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_DISABLE = (1008 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_TUOREN = (1009 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_KICKALL = (1010 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_MOVE = (1011 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_TOP = (1012 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MIC_CHORUS = (1013 << 8) | SVID_SESSION;//发出合唱邀请
	    internal static uint EVENT_SESSION_MIC_SYNCTOPQUEUE = (1014 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_ADD_CHORUS = (1015 << 8) | SVID_SESSION;//同意合唱邀请
	    internal static uint EVENT_SESSION_REMOVE_CHORUS = (1016 << 8) | SVID_SESSION;//下麦取消合唱
	    internal static uint EVENT_SESSION_MIC_SYNC = (1017 << 8) | SVID_SESSION;
	    /// <summary>
	    /// Video and audio events use codes from 10001 upward. EVENT_SESSION_GET_VIDEOPROXY =
	    /// (10001 &lt;&lt; 8) | 2 = 2560258.
	    /// </summary>
	    internal static uint EVENT_SESSION_GET_VIDEOPROXY = (10001 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_MUTIL_VIDEO = (10002 << 8) | SVID_SESSION;
		internal static uint EVENT_SESSION_QUICK_VIDEO_ACCESS = (10003 << 8) | SVID_SESSION;//快速视频访问
	    internal static uint EVENT_SESSION_AUDIO_SAMPLE = (10004 << 8) | SVID_SESSION;//频道采样率
	    internal static uint EVENT_SESSION_VOICE_COMMON = (10005 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_CONNECT_VIDEO = (10006 << 8) | SVID_SESSION;
	    internal static uint EVENT_SESSION_GET_MEDIA_PROTO = (10007 << 8) | SVID_SESSION;
		///////////////YYCOMService///////////////////////////
	    internal static uint EVENT_SERVICE_PUBLICTEXT = 256 | SVID_SERVICE;
	    /// <summary>
	    /// Service events pair with SVID_SERVICE = 3. EVENT_SERVICE_APPDATA = 512 | 3 = 515, and
	    /// EVENT_SERVICE_PUBLICTEXT = 259.
	    /// </summary>
	    internal static uint EVENT_SERVICE_APPDATA = 512 | SVID_SERVICE;
		internal static uint EVENT_SERVICE_READY = 768 | SVID_SERVICE;
		internal static uint EVENT_SERVICE_PRIVATETEXT = 1024 | SVID_SERVICE;
		internal static uint EVENT_SERVICE_PUBTEXT_FAILED = 1280 | SVID_SERVICE;//发鲜花卡片与公聊类别不符合失败会触发
		internal static uint EVENT_SERVICE_DISCONNECTED = 1536 | SVID_SERVICE;//连接中断
		internal static uint EVENT_SERVICE_RECV_IMAGE_URL = 1792 | SVID_SERVICE;//接收到图片地址
		/// <summary>
		/// (100 &lt;&lt; 8) | 3 = 25603.
		/// </summary>
		internal static uint EVENT_SERVICE_GET_BASIC_CARD = (100 << 8) | SVID_SERVICE;
	    ///////////////StatController///////////////////////////
	    internal static uint EVENT_BEFORE_SEND_STAT = 1280 | SVID_MISC;
	    
	}
}
