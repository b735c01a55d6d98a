/*
 * Numeric codes grouped by prefix. The groups are user-info kinds 0–3, join status codes 0–11,
 * video-session results 0–2 and property ids 1–3.
 */
namespace Platforms.YY
{
        class CoreConst{
            /// <summary>
            /// Each group starts again at 0 or 1, so a bare number such as 2 could be UINFO_ADMIN,
            /// NEED_PASSWORD, VS_NO_VIDEO or PROP_INTERVAL_LEFT_TIME. The code context decides
            /// which.
            /// </summary>
            internal static uint UINFO_NORMAL = 0;
            internal static uint UINFO_MIC = 1;
            internal static uint UINFO_ADMIN = 2;
            internal static uint UINFO_APP = 3;
            /// <summary>
            /// These are mutable statics rather than const, so an assignment anywhere changes them
            /// for every reader.
            /// </summary>
            internal static uint STATUS_SUCESS = 0;
            internal static uint SERVER_ERROR = 1;
            internal static uint NEED_PASSWORD = 2;
            internal static uint MUTI_JOIN = 3;
            internal static uint USER_BAN = 4;
            internal static uint CHANNEL_LIMIT = 5;
            internal static uint MUTI_JOIN_KICK = 6;
            internal static uint FORCE_OUT = 7;
            internal static uint CHANNEL_FULL = 8;
            internal static uint CHANNEL_CONGEST = 9;
            internal static uint CHANNEL_VIP_LIMIT = 10;
            internal static uint CHANNEL_NOT_EXIST = 11;
            internal static uint VS_JOIN_FAILED = 0;
            internal static uint VS_STOP_PLAY = 1;
            internal static uint VS_NO_VIDEO = 2;
            internal static uint PROP_ACCESS_WAITING_TIME = 1;
            internal static uint PROP_INTERVAL_LEFT_TIME = 2;
            internal static uint PROP_TEXT_LIMIT_LENGTH = 3;
        }
}
