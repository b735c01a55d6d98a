/*
 * Holds the property key names used by ConfigureService's display properties.
 */
namespace Platforms.Longzhu
{
    class LongzhuDanmu
    {
        internal static string UserCount = "Usercount";
        internal static string RoomSubscribeCount = "FansNum";
        internal static string FlowerCount = "FlowerCount";
    }
}
