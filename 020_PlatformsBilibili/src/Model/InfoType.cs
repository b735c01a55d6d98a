/*
 * Index constants for positions inside a danmaku message's nested arrays, as the Chinese comments
 * describe; equal values recur because each group indexes a different level of nesting.
 */
namespace Platforms.Bilibili.Model {
    static class InfoType {
        /// <summary>
        /// META and STIME are both 0: META is the first slot of the outer array, and STIME the
        /// first slot inside that META element.
        /// </summary>
        internal static uint META = 0; //object,此object最长可以含有10个元素
        internal static uint STIME = 0; //timestamp,Unix时间戳，精确到秒
        internal static uint MODE = 1; //int,弹幕模式，一般为1
        internal static uint FONT_SIZE = 2; //int,字体大小
        internal static uint FONT_COLOR = 3; //string,弹幕颜色
        internal static uint TS = 4; //timestamp,Unix时间戳，精确到秒
        internal static uint USER_HASH = 7; //string,用户标志，用来做弹幕屏蔽什么的
        /// <summary>
        /// CONTENT, SENDER, BADGE, VIP and RANK are outer-array slots 1 to 5, following META at 0.
        /// </summary>
        internal static uint CONTENT = 1; //string,弹幕内容
        internal static uint SENDER = 2; //object,存放发送者信息
        /// <summary>
        /// SENDER_ID to IS_SVIP index inside the SENDER element, not the outer array.
        /// </summary>
        internal static uint SENDER_ID = 0; //int,用户id
        internal static uint SENDER_NAME = 1; //string,用户昵称
        internal static uint IS_ADMIN = 2; //int,是不是房管
        internal static uint IS_VIP = 3; //int,是不是老爷
        internal static uint IS_SVIP = 4; //int,是不是年费老爷
        internal static uint BADGE = 3; //array,这里存着佩戴的所有信息
        /// <summary>
        /// The BADGE_ values index inside the BADGE array; the VIP_ and RANK_ values below do the
        /// same for their own arrays.
        /// </summary>
        internal static uint BADGE_LEVEL = 0; //int,勋章等级
        internal static uint BADGE_NAME = 1; //string,勋章名
        internal static uint BADGE_UNAME = 2; //string,勋章对应主播的名字
        internal static uint BADGE_ROOMID = 3; //int,勋章对应的直播房间的room_id
        internal static uint BADGE_COLOR = 4; //int,勋章的颜色
        internal static uint VIP = 4; //array,存放老爷等级相关的信息
        internal static uint VIP_LEVEL = 0; //int,老爷的等级
        internal static uint VIP_RANK = 1; //int,用户身份，6-爷，5-年费老爷，4-月费老爷
        internal static uint VIP_COLOR = 2; //int,昵称颜色
        internal static uint RANK = 5; //array,存放头衔相关的信息
        internal static uint RANK_TITLE = 0; //string,头衔内容
    }
}
