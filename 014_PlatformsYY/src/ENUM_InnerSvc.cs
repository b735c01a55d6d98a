/*
 * Holds fourteen service ids as static uint fields under SVC_ names. Because they are static
 * fields and not const, they cannot be used as switch case labels.
 */
namespace Platforms.YY
{
    /// <summary>
    /// 内部的状态，代表一类专用服务。
    /// </summary>
    internal class ENUM_InnerSvc
    {
        internal static uint SVC_BROADCAST = 0;
        /// <summary>
        /// The values 6, 7, 22 and 17 equal ServiceType.UINFO, CORPS, UINFOEX and BULLETIN_LONG.
        /// The list is not sorted by value.
        /// </summary>
        internal static uint SVC_UINFO = 6;
        internal static uint SVC_CORPS = 7;
        internal static uint SVC_UINFO_EX = 22;
        internal static uint SVC_BULLETIN = 17;
        internal static uint SVC_STATIC = 30;
        internal static uint SVC_TEXT_CHAT = 31;
        internal static uint SVC_ROLER = 33;
        internal static uint SVC_BASIC_CARD = 100;
        internal static uint SVC_TRANSPORT = 101;
        internal static uint SVC_VIP = 50024;
        internal static uint SVC_EX_BRO = 50044;
        internal static uint SVC_CHAN_AUTHER = 102;
        internal static uint SVC_CHAN_ONLINE = 103;
    }
}
