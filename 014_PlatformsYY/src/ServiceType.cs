/*
 * Lists service type ids as static uint fields. Several match ENUM_InnerSvc values (6, 7, 17, 22),
 * while 1 to 5 and 24 appear only here.
 */
using System;

namespace Platforms.YY
{
    /// <summary>
    /// 服务订阅，Service Type
    /// </summary>
    internal class ServiceType
    {
        ///<remarks>登陆</remarks>
        internal static uint WEIDENG = 1;

        ///<remarks>积分</remarks>
        internal static uint JIFEN = 2;

        internal static uint GONGGAO = 3;

        internal static uint ADREPORT = 4;

        ///<remarks>用户静态信息</remarks>
        internal static uint SINFO = 5;

        ///<remarks>频道内动态信息</remarks>
        internal static uint UINFO = 6;

        ///<remarks>everyone，文本和表情聊天信息</remarks>
        internal static uint CORPS = 7;

        internal static uint BULLETIN_LONG = 17;

        internal static uint UINFOEX = 22;

        internal static uint UINFOEX_BC = 24;
    }
}
