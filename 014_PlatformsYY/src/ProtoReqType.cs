/*
 * Builds request codes by OR-ing an operation number, shifted into bits 8 and up, with a service
 * number in the low byte: SVID_LOGIN 1, SVID_SESSION 2, SVID_SERVICE 3. Every operation part here
 * ends in 00 hex, so code & 0xFF gives back the service and code >> 8 gives the operation. For
 * example, REQ_SESS_JOIN = 0x0100 | 2 = 0x0102, while the same 0x0100 gives REQ_LOGIN_LOGIN =
 * 0x0101, so the low byte alone keeps such codes apart.
 */
namespace Platforms.YY
{
    class ProtoReqType
    {
        /// <summary>
        /// A service number must stay below 256; a larger one would spill into the operation bits
        /// and could make two codes equal.
        /// </summary>
        internal static uint SVID_LOGIN = 1;
        internal static uint SVID_SESSION = 2;
        internal static uint SVID_SERVICE = 3;

        //登录服务
        internal static uint REQ_LOGIN_LOGIN = 0x0100 | SVID_LOGIN;
        internal static uint REQ_LOGIN_LOGOUT = 0x0200 | SVID_LOGIN;
        internal static uint REQ_LOGIN_GET_MYINFO = 0x0300 | SVID_LOGIN;
        internal static uint REQ_LOGIN_UPDATE_MYINFO = 0x0400 | SVID_LOGIN;
        internal static uint REQ_LOGIN_GET_FAVO = 0x0500 | SVID_LOGIN;
        internal static uint REQ_LOGIN_ADD_FAVO = 0x0600 | SVID_LOGIN;
        internal static uint REQ_LOGIN_REMOVE_FAVO = 0x0700 | SVID_LOGIN;
        internal static uint REQ_LOGIN_GET_USERDETAIL = 0x0800 | SVID_LOGIN;
        /// <summary>
        /// 0x3E800 is 1000 &lt;&lt; 8 (256000), so this operation is 1000; login operations 1001
        /// and 1002 follow as 0x3E900 and 0x3EA00.
        /// </summary>
        internal static uint REQ_LOGIN_SEND_DATA = 0x3E800 | SVID_LOGIN;
        internal static uint REQ_LOGIN_SEND_ROUTE_DATA = 0x3E900 | SVID_LOGIN;
        internal static uint REQ_LOGIN_REFRESH_TOKEN = 0x3EA00 | SVID_LOGIN;

        //会话服务
        internal static uint REQ_SESS_JOIN = 0x0100 | SVID_SESSION;
        internal static uint REQ_SESS_LEAVE = 0x0200 | SVID_SESSION;
        internal static uint REQ_SESS_UPDATE_CHANIFNO = 0x0300 | SVID_SESSION;
        internal static uint REQ_SESS_REMOVE_SUBCHANNEL = 0x0400 | SVID_SESSION;
        internal static uint REQ_SESS_GET_UINFO = 0x0500 | SVID_SESSION;
        internal static uint REQ_SESS_GET_ULIST = 0x0600 | SVID_SESSION;
        internal static uint REQ_SESS_CHANGE_FOLDER = 0x0700 | SVID_SESSION;
        internal static uint REQ_SESS_JOIN_WITH_PASSWD = 0x0800 | SVID_SESSION;
        internal static uint REQ_SESS_JOIN_MUTI_JOIN = 0x0900 | SVID_SESSION; //多换频道 多进
        internal static uint REQ_SESS_GET_ADMIN_LIST = 0x0A00 | SVID_SESSION; //获取管理人员列表
        internal static uint REQ_SESS_GET_CHAT_CTRL = 0x0B00 | SVID_SESSION; //获取文字聊天状态
        internal static uint REQ_SESS_SET_USER_SPEAKABLE = 0x0C00 | SVID_SESSION; //设置xx是否能发言
        /// <summary>
        /// Session operations 1000 to 1015 run from 0x3E800 to 0x3F700 in steps of 0x100;
        /// REQ_SESS_ADJUST_UPLINK_VOL = 0x3E802 = 256002.
        /// </summary>
        internal static uint REQ_SESS_ADJUST_UPLINK_VOL = 0x3E800 | SVID_SESSION; //调整上行音量
        internal static uint REQ_SESS_ADJUST_VOL = 0x3E900 | SVID_SESSION; //调整音量
        internal static uint REQ_SESS_GET_UPLINK_VOL = 0x3EA00 | SVID_SESSION; //获取上行音量
        internal static uint REQ_SESS_GET_VOL = 0x3EB00 | SVID_SESSION; //获取音量
        internal static uint REQ_SESS_RESTART_PLAY = 0x3EC00 | SVID_SESSION; //重新播放
        internal static uint REQ_SESS_STOP_PLAY = 0x3ED00 | SVID_SESSION; //停止播放
        internal static uint REQ_SESS_STOP_UPLINK_AUDIO = 0x3EE00 | SVID_SESSION; //停止上行音频
        internal static uint REQ_SESS_START_UPLINK_AUDIO = 0x3EF00 | SVID_SESSION; //启动上行音频
        internal static uint REQ_SESS_CHANGE_VIDEOTYPE = 0x3F000 | SVID_SESSION; //修改视频档次
        internal static uint REQ_SESS_GET_MEDIA_BY_CONFIG = 0x3F100 | SVID_SESSION; //根据配置选择媒体通道
        internal static uint REQ_SESS_GET_MIC_ACTIVELEVEL = 0x3F200 | SVID_SESSION; //获取麦克风音量
        internal static uint REQ_SESS_ADD_MUTE_UID = 0x3F300 | SVID_SESSION; //静音某人
        internal static uint REQ_SESS_REMOVE_MUTE_UID = 0x3F400 | SVID_SESSION; //解除某人静音
        internal static uint REQ_SESS_GET_MUTE_ARR = 0x3F500 | SVID_SESSION; //获取静音的人的列表
        internal static uint REQ_SESS_BLOCK_AUDIO_UPLINK = 0x3F600 | SVID_SESSION; //是否封麦（只封上不）
        internal static uint REQ_SESS_NOTIFY_VOICE = 0x3F700 | SVID_SESSION; //设置音频活动音量检测
        /// <summary>
        /// 0x271000 is 10000 &lt;&lt; 8; with the service byte this code is 0x271002 = 2560002, and
        /// the next five codes step by 0x100.
        /// </summary>
        internal static uint REQ_SESS_JOIN_MIC_QUEUE = 0x271000 | SVID_SESSION; //上麦申请
        internal static uint REQ_SESS_LEAVE_MIC_QUEUE = 0x271100 | SVID_SESSION; //下麦申请
        internal static uint REQ_SESS_AGREE_CHORUS = 0x271200 | SVID_SESSION;
        internal static uint REQ_SESS_REFUSE_CHORUS = 0x271300 | SVID_SESSION;
        internal static uint REQ_SESS_INVITE_CHORUS = 0x271400 | SVID_SESSION;
        internal static uint REQ_SESS_REMOVE_CHORUS = 0x271500 | SVID_SESSION;

        //房间服务
        internal static uint REQ_SERVICE_SEND_PUBLIC_TEXT = 0x0200 | SVID_SERVICE;
        internal static uint REQ_SERVICE_SEND_DATA = 0x0300 | SVID_SERVICE;
        internal static uint REQ_SERVICE_SEND_PRIVATE_TEXT = 0x0400 | SVID_SERVICE;
        /// <summary>
        /// 0x6400 is 100 &lt;&lt; 8 and 0x6E00 is 110 &lt;&lt; 8, giving 0x6403 and 0x6E03.
        /// </summary>
        internal static uint REQ_SERVICE_GET_BASIC_CARD = 0x6400 | SVID_SERVICE;
        internal static uint REQ_SERVICE_GET_UINFOEX = 0x6E00 | SVID_SERVICE;
    }

}
