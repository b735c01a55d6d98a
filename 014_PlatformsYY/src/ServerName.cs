/*
 * Holds service names as UTF-8 byte arrays, the same type as SendRouteDataReq.mServerName. Each
 * array is built once when the type initializes.
 */
using System.Text;

namespace Platforms.YY
{
    internal class ServerName
    {
        /// <summary>
        /// Every read returns the same shared array, so a write into its bytes would change the
        /// name for all later users. The text is ASCII, so the length equals the character count;
        /// for example, channelAuther gives 13 bytes.
        /// </summary>
        internal static byte[] AUTHER = Encoding.UTF8.GetBytes("channelAuther");
        internal static byte[] CHANINFO = Encoding.UTF8.GetBytes("channelInfo");
        internal static byte[] USERINFO = Encoding.UTF8.GetBytes("channelUserInfo");
        internal static byte[] MAIXU = Encoding.UTF8.GetBytes("channelMaixu");
        internal static byte[] ROLER = Encoding.UTF8.GetBytes("channelRoler");
        internal static byte[] AUDIO = Encoding.UTF8.GetBytes("mediaAlloc");
        internal static byte[] VIDEO = Encoding.UTF8.GetBytes("videoAlloc");
        internal static byte[] UINFO = Encoding.UTF8.GetBytes("UInfo");
        internal static byte[] SMANAGER = Encoding.UTF8.GetBytes("channelSmanager");
        internal static byte[] APLBS = Encoding.UTF8.GetBytes("aplbs_webyy");
        internal static byte[] ChatCtrl = Encoding.UTF8.GetBytes("chatCtrl");
        internal static byte[] Default = Encoding.UTF8.GetBytes("default");
    }
}
