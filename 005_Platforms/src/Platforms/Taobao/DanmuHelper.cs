/*
 * Holds shared string keys for counters such as hot, follow, bullet and coin counts.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Platforms.Taobao
{
	internal class DanmuHelper
	{
		internal static string hot_count = "hot_count";
		internal static string follow_count = "follow_count";
		internal static string bullet_count = "bullet_count";
		internal static string bullet_uv = "bullet_uv";
		internal static string coin_count = "coin_count";
	}
}
