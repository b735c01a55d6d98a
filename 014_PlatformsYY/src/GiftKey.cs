/*
 * Key numbers and value codes for gift and singer data, in four groups. Numeric BC_ keys name
 * fields, SPECIAL_STATUS_ codes and SINGER_GRADE_ codes are small ordered values, and the CONFIG_
 * keys are strings.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
	class GiftKey{
		/// <summary>
		/// The numeric keys run from 1 to 16, then 21, then 43 to 46. The values in between are not
		/// defined here.
		/// </summary>
		internal static uint BC_KEY_CATEGORY_LEVEL = 1;
		internal static uint BC_KEY_SINGER_LEVEL = 2;
		internal static uint BC_KEY_SINGER_GRADE = 3;
		internal static uint BC_KEY_CHANNEL = 4;
		internal static uint BC_KEY_SETTING_URL = 5;
		internal static uint BC_KEY_ALBUM_URL = 6;
		internal static uint BC_KEY_PHO_NUM = 7;
		/// <summary>
		/// BC_KEY_PHOTOS_URLTXT_1 and BC_KEY_PHOTOS_URLTXT_BASE hold the same value, 751.
		/// </summary>
		internal static uint BC_KEY_PHOTOS_URLTXT_1 = 751;
		internal static uint BC_KEY_PHOTOS_URLTXT_BASE = 751;
		internal static uint BC_KEY_HONORS_NUM = 8;
		internal static uint BC_KEY_NUM_OF_FLW = 9;
		internal static uint BC_KEY_NUM_OF_TICKET = 10;
		internal static uint BC_KEY_LEVEL_TITLE = 11;
		internal static uint BC_KEY_MAX_PHO_NUM = 12;
		internal static uint BC_KEY_CAM_VALIDATED = 13;
		internal static uint BC_KEY_ZONE_URL = 14;
		internal static uint BC_KEY_SPACE_UPDATE_TIME = 15;
		internal static uint BC_KEY_SINGER_SPECIAL_STATUS = 16;
		internal static uint BC_SINGER_YYID = 21;
		internal static uint BC_KEY_YY_NUM = 43;
		internal static uint BC_KEY_ZONE_URL_WITH_YY_NUM = 44;
		internal static uint BC_KEY_ALBUM_URL_WITH_YY_NUM = 45;
        internal static uint BC_KEY_SETTING_URL_WITH_YY_NUM = 46;
		
		/// <summary>
		/// BC_KEY_PHOTOS_1 and BC_KEY_PHOTOS_BASE both hold 701, so either name yields the same
		/// key.
		/// </summary>
		internal static uint BC_KEY_PHOTOS_1 = 701;
		internal static uint BC_KEY_PHOTOS_BASE = 701;
		
		/// <summary>
		/// The special-status codes run from 0 to 4. 0 is the normal state and also the uint
		/// default.
		/// </summary>
		internal static uint SPECIAL_STATUS_NORMAL = 0;
		internal static uint SPECIAL_STATUS_CHRISTMAS_IN = 1;
		internal static uint SPECIAL_STATUS_CHRISTMAS_OUT = 2;
		internal static uint SPECIAL_STATUS_SELL_TICKET_TEMP = 3;
		internal static uint SPECIAL_STATUS_ACTIVATEKEY_TICKET = 4;
		
		/// <summary>
		/// Grades ascend from 0 (none) to 6, so grades can be compared numerically. An
		/// uninitialised uint reads as SINGER_GRADE_NONE.
		/// </summary>
		internal static uint SINGER_GRADE_NONE = 0;
		internal static uint SINGER_GRADE_GRAY = 1;
		internal static uint SINGER_GRADE_WHITE = 2;
		internal static uint SINGER_GRADE_GREEN = 3;
		internal static uint SINGER_GRADE_BLUE = 4;
		internal static uint SINGER_GRADE_PURPLE = 5;
		internal static uint SINGER_GRADE_ORANGE = 6;

	    /// <summary>
	    /// The config keys are strings of digits ("100"–"105", "109", "111"), not uints. That makes
	    /// them usable as keys in string-keyed maps such as those Request writes.
	    /// </summary>
	    internal static string CONFIG_VERSION_KEY = "100";
		internal static string CONFIG_URL_KEY = "101";
        internal static string CONFIG_VERSION_KEY2 = "102";
		internal static string CONFIG_PAID_URL_KEY = "103";
		internal static string CONFIG_SPEC_URL_KEY = "104";
		internal static string CONFIG_FREE_URL_KEY = "105";
        internal static string CONFIG_MYYCOM_URL_KEY = "109";
        internal static string CONFIG_YYCOM_URL_KEY = "111";
	}
}
