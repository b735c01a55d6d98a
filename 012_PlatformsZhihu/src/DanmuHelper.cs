/*
 * Holds the property-name keys ProtocolInitializer attaches to anchor and room, matching
 * ConfigureService's PropertyName values.
 */
namespace Platforms.Zhihu
{
    class DanmuHelper : Calabash.Platform.Utility.DanmuHelper
    {
        internal static string hot_count = "hot_count";
        internal static string follow_count = "follow_count";
        internal static string bullet_count = "bullet_count";
        internal static string bullet_uv = "bullet_uv";
        internal static string coin_count = "coin_count";
    }
}
