/*
 * Plain data holders for user records: UserInfo with identity and level fields, UserRole pairing a
 * numeric role code with a sid alongside named role-code constants, and two subclasses that attach
 * a sender to a Message or a role list to a user. There are no methods, and every field starts at
 * zero, an empty value or a new instance.
 */
using Calabash.Platform.Model;
using System.Collections.Generic;
using Calabash.JavascriptEngine;

namespace Platforms.YY
{
    internal class UserInfo
    {
        internal uint selfExp = 0;

        internal uint Level = 0; 

        internal uint expToNextLv = 0; 

        /// <summary>
        /// role and the Role field below are two separate fields whose names differ only in case;
        /// reads and writes must use the same one.
        /// </summary>
        internal uint role = 0; 

        internal string nickname = string.Empty;

        internal uint exp = 0; 

        internal uint gender = 0; 
        internal uint uid = 0;
        internal uint Role = 0; 
        internal uint yyId = 0; 
        internal byte[] basicCardData = new byte[] { };
        internal uint pid = 0;
    }

    internal class UserRole
    {
        /// <summary>
        /// 默认
        /// </summary>
        internal static uint NUL_ROLE = 0;

        /// <summary>
        /// 游客
        /// </summary>
        internal static uint VISITOR = 20;

        /// <summary>
        /// 普通
        /// </summary>
        internal static uint NORMAL = 25;

        /// <summary>
        /// 屏蔽
        /// </summary>
        internal static uint DELETED = 50;

        /// <summary>
        /// 临时vip
        /// </summary>
        internal static uint TMPVIP = 66;

        internal static uint VIP = 88;


        internal static uint MEMBER = 100;

        /// <summary>
        /// 普通频道管
        /// </summary>
        internal static uint CMANAGER = 150;
        /// <summary>
        /// The codes are plain uints rather than an enum, so any value can be stored in role; 149
        /// sits just below CMANAGER.
        /// </summary>
        internal static uint SECOND_CMANAGER = 149;

        /// <summary>
        /// 频道主管
        /// </summary>
        internal static uint PMANAGER = 175;

        /// <summary>
        /// 主频道管
        /// </summary>
        internal static uint MANANGER = 200;

        /// <summary>
        /// 副房间
        /// </summary>
        internal static uint VICE_OWNER = 230;

        /// <summary>
        /// 房主
        /// </summary>
        internal static uint OWNER = 255;


        /// <summary>
        /// 客服
        /// </summary>
        internal static uint KEFU = 300;

        internal static uint SA = 1000;
        /// <summary>
        /// Instance fields: one role code from the constants above, paired with a sid.
        /// </summary>
        internal uint role = 0;
        internal uint sid = 0;
    }

    /// <summary>
    /// 广播消息，公聊或私聊
    /// </summary>
    class PubTextDataVo : Message
    {
        /// <summary>
        /// Initialised to an empty UserInfo, so the sender is never null on a new instance.
        /// </summary>
        internal UserInfo fromUser = new UserInfo();
    }

    /// <summary>
    /// YY 用户信息，主要是 权限 和 role
    /// </summary>
    internal class YYUserInfo : UserInfo
    {
        /// <summary>
        /// Starts empty and holds one UserRole for each role and sid pair.
        /// </summary>
        internal List<UserRole> roles = new List<UserRole>();
    }
}
