using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PAPRouter : PAPRouterHdrBase
    {

        /// <summary>
        /// 常量USER_INFO_TOP_SID
        /// 类型：enum
        /// 定义：enum { USER_INFO_TOP_SID = 1 }
        /// </summary>
        internal static uint USER_INFO_TOP_SID = 1;   // FT-C
        /// <summary>
        /// 常量USER_INFO_SUB_SID
        /// 类型：enum
        /// 定义：enum { USER_INFO_SUB_SID = 2 }
        /// </summary>
        internal static uint USER_INFO_SUB_SID = 2;   // FT-C
        /// <summary>
        /// 常量USER_INFO_PCINFO
        /// 类型：enum
        /// 定义：enum { USER_INFO_PCINFO = 3 }
        /// </summary>
        internal static uint USER_INFO_PCINFO = 3;   // FT-C

    }
}
