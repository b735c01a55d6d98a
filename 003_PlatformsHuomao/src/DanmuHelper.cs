/*
 * Adds the property-name keys that the platform configuration uses for displayed values.
 */
namespace Platforms.Huomao
{
    class DanmuHelper : Calabash.Platform.Utility.DanmuHelper
    {
        internal static string UserCount = "UserCount";
        internal static string BeansCount = "BeansCount";
        internal static string FansNum = "FansNum";
    }
}
