/*
 * Holds process-wide settings as static fields: version strings, relative request paths, absolute
 * configuration URLs, display and player values, and on/off flags. None of them is readonly or
 * const, so any code in the assembly can reassign them, and every reader then sees the new value.
 * The interceptStr dictionary is likewise a single shared instance. The initializers run in the
 * order written when the type is first used.
 */
using Calabash.Platform.Model;
using System.Collections.Generic;

namespace Platforms.Douyu.Proto
{
    internal class GlobalData
    {
        internal static string SWF_VERSION = "2017081401";

        /// <summary>
        /// Concatenated once during type initialization, so reassigning SWF_VERSION later leaves
        /// PLAYER_VERSION unchanged.
        /// </summary>
        internal static string PLAYER_VERSION = "Douyu_" + GlobalData.SWF_VERSION;

        internal static string VERSION = "20150929";

        internal static string ASSETS_VERSION = "v1.6";

        /// <summary>
        /// These request paths start with '/' and carry no scheme or host.
        /// </summary>
        internal static string RECOMMEND_API = "/swf_api/getRoomCloseVod";

        internal static string CLOSE_RECOMMEND_VOD = "/lapi/athena/room/closeRecommVod";

        internal static string backApi = "/lapi/live/getPlay";

        internal static string SHARE_API = "/swf_api/room";

        internal static string FulllSCeenSHARE_API = "/member/liveInfo/getUserGuessLike";

        internal static string USER_P2P_INFO = "/member/liveInfo/p2p";

        internal static string PWD_CHECK_API = "/swf_api/checkPlayerPassword";

        internal static string TICKET_API = "/lapi/live/app/getTicketPlay";

        internal static string HIDE_API = "/room/my_hide/room";

        internal static string FEEDBACK_API = "/api/network_stat_report/report";

        internal static string PECK_API = "/member/task/redPacketReceive";

        internal static int MAX_FPS = 60;

        internal static bool isStageVideo = false;

        internal static int chatMaxChars = 50;

        internal static bool isChromeBrowser = false;

        internal static double textSizeValue = 28;

        internal static double textAlphaValue = 0.85;

        internal static int offsetUpHeight = 0;

        internal static int offsetDownHeight = 0;

        internal static int danmuModel = 1;

        internal static int rateModel = 0;

        /// <summary>
        /// Has no initializer, so it starts at 0, the same value pg sets explicitly.
        /// </summary>
        internal static int rg;

        internal static int pg=0;

        internal static int hasMultirate = 0;

        internal static int byteCount = 0;

        internal static int distanHeight = 42;

        internal static bool P2PStatus = false;

        internal static int CDNType = 0;

        internal static bool isHSAdOK = false;

        /// <summary>
        /// Starts as null, unlike FontStr, which starts as empty text.
        /// </summary>
        internal static string domainName=null;

        internal static bool isPlayOK = false;

        internal static bool isDebug = false;

        internal static bool YCServer = true;

        internal static string FontStr = "";

        internal static bool isSecurError1 = false;

        internal static bool isSecurError2 = false;

        internal static bool isPageFullScreen=false;

        internal static int ILLEGAL_CLOSE_TIME = 3600;

        internal static bool GPUStatus = true;

        internal static bool OldModel = false;

        /// <summary>
        /// Holds only a scheme prefix, not a full address.
        /// </summary>
        internal static string prefix = "http://";

        /// <summary>
        /// An absolute https address, unlike the relative paths above.
        /// </summary>
        internal static string getLoadingSwfUrlJsonUrl = "https://webconf.douyucdn.cn/package/live_room_flash.json";

        internal static string VIVO_API = "/lapi/sign/brandapi/getinfo";

        internal static string GameAdInfo = "/lapi/sign/signapi/getinfo";

        internal static string GameAdLog = "/lapi/sign/signapi/rtpv";

        internal static string GameAdClick = "/lapi/sign/signapi/click";

        internal static string PhoneGameInfo = "/lapi/sign/phonegameapi/getinfo";

        /// <summary>
        /// Written as 10 * 60 * 1000, which evaluates to 600000.
        /// </summary>
        internal static int P2P_INFO_UPDATE_TIME = 10 * 60 * 1000;

        /// <summary>
        /// Starts with four keys, each mapped to 0; entries can be added or changed at run time,
        /// and because there is one shared instance the changes are seen everywhere.
        /// </summary>
        internal static Dictionary<string,int> interceptStr = new Dictionary<string,int>{
           {"allGift",0},
           {"message",0},
           {"videoBroadcast",0},
           {"smallgift",0}
        };

        /// <summary>
        /// A relative path without a leading '/', unlike the other paths.
        /// </summary>
        internal static string getOpenNobleConfigUrl = "resource/noble/opennotify/swf.json";

        internal static string athenaTimesLog = "/lapi/athena/room/dot";

        internal static string athenaTimesClickLog = "/lapi/athena/room/catch";

        internal static string yzRankJsonUrl = "https://webconflive.dz11.com/resource/common/swf/swfRankShow.json";

        internal static bool dmstatus=false;

        internal static int gameRecodiD = 1;

        internal static int stageWidth = 0;

        internal static int stageHeight = 0;

        internal static int MaxDanmuNum = 2;

        internal static double VidoW=0;

        internal static double VidoH = 0;

        internal static bool isIe8OR9 = false;

        internal static bool haveChangeMultirates = false;

        internal static bool isActionFocus = true;

        internal static bool insterStatus = true;

        internal static bool inConnectMaiMai = false;

        /// <summary>
        /// Starts at -1, the only negative initial value in this class.
        /// </summary>
        internal static int setKjj = -1;
    }
}
