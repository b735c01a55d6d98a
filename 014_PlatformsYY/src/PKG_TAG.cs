/*
 * Defines numeric tags as 16-bit constants in two naming groups: UIT_ values from 1 to 62, and
 * SIT_ values from 256 upward. The SIT_ values fall into blocks starting at 256 (0x100), 4096
 * (0x1000) and 8192 (0x2000). The values are UInt16, the same type as the ushort keys of
 * Properties.props, which maps a key to a raw byte array. Each number listed here is distinct, and
 * a new tag has to keep it that way, because as a dictionary key it could not be told apart from
 * an existing one.
 */
using System;

namespace Platforms.YY
{
    class PKG_TAG
    {
        /// <summary>
        /// UIT_ numbers are not contiguous: 4, 6, 12, 32, 34, 36 and 38 to 42 have no name, so a
        /// new tag should take a number not already listed.
        /// </summary>
        internal static UInt16 UIT_ACCOUNT = 1;
        internal static UInt16 UIT_NICK = 2;
        internal static UInt16 UIT_BIRTHDAY = 3;
        internal static UInt16 UIT_GENDER = 5;
        internal static UInt16 UIT_RESUME = 7;
        internal static UInt16 UIT_AREA = 8;
        internal static UInt16 UIT_PROVINCE = 9;
        internal static UInt16 UIT_CITY = 10;
        internal static UInt16 UIT_VALIDATE = 11;
        internal static UInt16 UIT_NAME = 13;
        internal static UInt16 UIT_PHONE = 14;
        internal static UInt16 UIT_FAX = 15;
        internal static UInt16 UIT_ADDRESS = 16;
        internal static UInt16 UIT_ZIP_CODE = 17;
        internal static UInt16 UIT_S_PUBLIC_KEY = 18;
        internal static UInt16 UIT_C_PUBLIC_KEY = 19;
        internal static UInt16 UIT_PREF_INFO = 20;
        internal static UInt16 UIT_PREF_BAN = 21;
        internal static UInt16 UIT_PREF_AUTH = 22;
        internal static UInt16 UIT_LAST_LOGIN = 23;
        internal static UInt16 UIT_EMAIL = 24;
        internal static UInt16 UIT_SPARE_FIELD = 25;
        internal static UInt16 UIT_CONF_BITS = 26;
        internal static UInt16 UIT_IDLE_TIME = 27;
        internal static UInt16 UIT_HOTKEY_MAINWIN = 28;
        internal static UInt16 UIT_HOTKEY_MSGWIN = 29;
        internal static UInt16 UIT_SUBJECT = 30;
        internal static UInt16 UIT_EMAIL_CHK = 31;
        internal static UInt16 UIT_EMAIL_PASS = 33;
        internal static UInt16 UIT_UPDATE_VER = 35;
        internal static UInt16 UIT_RESCODE = 37;
        internal static UInt16 UIT_VIDEOINFO = 43;
        internal static UInt16 UIT_MSGKEY = 44;
        internal static UInt16 UIT_COOKIE = 45;
        internal static UInt16 UIT_PASS = 49;
        internal static UInt16 UIT_LAST_TIME = 50;
        internal static UInt16 UIT_LAST_IP = 51;
        internal static UInt16 UIT_VERSION = 52;
        internal static UInt16 UIT_USERJF = 53;
        internal static UInt16 UIT_SIGN = 54;
        internal static UInt16 UIT_PASSPORT = 55;
        internal static UInt16 UIT_INTRO = 56;
        internal static UInt16 UIT_ID = 57;
        internal static UInt16 UIT_UDBID = 58;
        internal static UInt16 UIT_IMID = 59;
        internal static UInt16 UIT_PASSWD = 60;
        internal static UInt16 UIT_WORLDCUP2010 = 61;
        internal static UInt16 UIT_REGISTER_TIME = 62;

        /// <summary>
        /// SIT_ tags start at 256 (0x100), above the highest UIT_ value 62, so a tag's group can be
        /// told from its value alone: below 256 is UIT_, and 256 and up is SIT_.
        /// </summary>
        internal static UInt16 SIT_NAME = 256;
        internal static UInt16 SIT_SID = 257;
        internal static UInt16 SIT_ISPUB = 258;
        internal static UInt16 SIT_ISLIMIT = 259;
        internal static UInt16 SIT_BULLETIN = 260;
        internal static UInt16 SIT_LIMITPASSWD = 261;
        internal static UInt16 SIT_PID = 262;
        internal static UInt16 SIT_OWNER = 263;
        internal static UInt16 SIT_MEMBERLIMIT = 264;
        internal static UInt16 SIT_ISLIMITPASSWD = 265;
        /// <summary>
        /// 272 is 0x110 and the previous tag 265 is 0x109, so in hex the run goes 0x109 then 0x110
        /// and decimal 266 to 271 stay unused. The same step shows at 297 to 304 (0x129 to 0x130),
        /// 4105 to 4112 (0x1009 to 0x1010) and 8217 to 8224 (0x2019 to 0x2020).
        /// </summary>
        internal static UInt16 SIT_CREATETIME = 272;
        internal static UInt16 SIT_CODECRATE = 273;
        internal static UInt16 SIT_BHASPASSWD = 274;
        internal static UInt16 SIT_STYLE = 275;
        internal static UInt16 SIT_MICROTIME = 276;
        internal static UInt16 SIT_ALIASESID = 277;
        internal static UInt16 SIT_TYPE = 278;
        internal static UInt16 SIT_TYPESTRING = 279;
        internal static UInt16 SIT_JIFEN = 280;
        internal static UInt16 SIT_PAIMING = 281;
        internal static UInt16 SIT_REALTIME = 282;
        internal static UInt16 SIT_BULLETINTIMESTAMP = 283;
        internal static UInt16 SIT_INTRODUCE = 284;
        internal static UInt16 SIT_VOICEQC = 285;
        internal static UInt16 SIT_INFO_OPERATOR = 286;
        internal static UInt16 SIT_ISPTYPE = 287;
        internal static UInt16 SIT_ISTXTLIMIT = 288;
        internal static UInt16 SIT_TXTLIMITTIME = 289;
        internal static UInt16 SIT_SUBCHANNEL_ORDER = 290;
        internal static UInt16 SIT_GUILD_LOGO = 291;
        internal static UInt16 SIT_GUILD_LOGO_URL = 292;
        internal static UInt16 SIT_JIEDAI = 293;

        internal static UInt16 SIT_GUEST_WAITTIME = 294;                 
        internal static UInt16 SIT_GUEST_MAXTXTLEN = 295;   
        internal static UInt16 SIT_GUEST_JOINMAIXU = 296;
        internal static UInt16 SIT_GUEST_ENABLELIMIT = 297;

        internal static UInt16 SIT_GUEST_TXTSPEED = 304;                 //游客文字发言速度
        /// <summary>
        /// 305 (0x131) has no name, so the run from 304 jumps straight to 306.
        /// </summary>
        internal static UInt16 SIT_GUEST_VOICE = 306;                   //游客语音
        internal static UInt16 SIT_GUESTCONTROL = 307;                  //游客功能控制
        internal static UInt16 SIT_SEND_URL_TXT = 308;                  //游客发送URL短信
        internal static UInt16 SIT_APPLY_JIFEN = 309;                  //游客报名积分口令
        internal static UInt16 SIT_APPLY_ANNOUNCE = 310;                //游客报名公告
        internal static UInt16 SIT_GUEST_SEND_MSG_LIMIT = 311;            //限制文游客发送字预告短信
        internal static UInt16 SIT_LARGE = 312;                         //clob大小
        internal static UInt16 SIT_CHORUS = 313;                        //和声
        internal static UInt16 SIT_ASSEMBLEFRAMENUM = 314;              //汇聚加帧数量
        internal static UInt16 SIT_ASSEMBLEQUALITYFRAMENUM = 315;       //汇聚音质加帧数量
        internal static UInt16 SIT_FRAMETRANSMODE = 316;                //上行传输模式
        internal static UInt16 SIT_CRITICALFRAMETHRESHOLD = 317;        //上行音质加帧警戒线
        internal static UInt16 SIT_MEMBER_SEND_URL_TXT = 318;           //成员发送URL短信
        internal static UInt16 SIT_REMARKNAME = 319;
        internal static UInt16 SIT_COMMANDBROADCAST = 320;              //语音指挥开关
        internal static UInt16 SIT_GUEST_APPLY_NOTIFY = 321;            //游客报名公告是否发送文字预告
        internal static UInt16 SIT_SEND_IMAGE = 322;                    //游客文字发言是否过滤图片
        internal static UInt16 SIT_GUEST_TXT_BINDMOBILE = 323;          //游客绑定手机发言间隔
        internal static UInt16 SIT_VIPGRADE_SENDIMAGE = 324;            //vip游客发图片权限
        internal static UInt16 SIT_SUBCHANNEL_SEND_PICTURE = 325;       //分频道演示云文件
        /// <summary>
        /// From 306 to 330 every number has a name, so there is no free slot in this run.
        /// </summary>
        internal static UInt16 SIT_BUY_SESSID_FLAG = 326;
        internal static UInt16 SIT_SHOW_RECRUIT_INFO = 327;        //是否显示招募成员框, 频道权限属性
        internal static UInt16 SIT_HIDE_RECOMMENDED_LAYER = 328;    //是否隐藏"推荐频道"的浮层, 频道属性
        internal static UInt16 SIT_BROADCAST_ENABLELIMIT = 329;          //游客广播权限控制
        internal static UInt16 SIT_BROADCAST_INTERVAL = 330;                //游客广播时间间隔，单位是秒
        /// <summary>
        /// 331, 332 and 334 to 336 carry no name.
        /// </summary>
        internal static UInt16 SIT_APP_TYPE = 333; //应用类型，使用自定义协议传输的字段
        internal static UInt16 SIT_APPAPPTYPEID = 337; //使用DATA通道推送
        internal static UInt16 SIT_APPPLUGINURL = 338; //使用DATA通道推送的元数据
        internal static UInt16 SIT_APPPLUGINVERSION = 339; //使用DATA通道推送的元数据
        internal static UInt16 SIT_APPPLUGINMD5 = 340; //使用DATA通道推送的元数据
        internal static UInt16 SIT_FORCEUPDATEVERSION = 341; //弃用兼容版本
        internal static UInt16 SIT_APPNAME = 342; //应用名字,YYWebPlayer, MultimediaPlayer

        /// <summary>
        /// 384 is 0x180, a jump from 342 (0x156); 385 and 386 are unused before
        /// SIT_GUEST_ACCESS_LIMIT.
        /// </summary>
        internal static UInt16 SIT_MEDIA_TRANFPORT_STYLE = 384;
        internal static UInt16 SIT_GUEST_ACCESS_LIMIT = 387;    //游客频道权限数据，目前包括waittime、 maxtxtlen、上游带宽、maxJoinMaiXu、Enablelimit、GuestTxtSpeed、Guestcontrol、GuestSendMsgLimit、GuestApplyNotify、BroadcastEnableLimit、BroadcastInterval
        internal static UInt16 SIT_GUEST_ACCESS_TOP_LIMIT = 388; //游客在线人数
        //接待后台 start
        internal static UInt16 SIT_ENABLE_RECEPTION_CONFIG = 389; //开启接待中心
        internal static UInt16 SIT_RECEPTION_PROMPT = 390; //接待中心开启后游客用户名后公告说明文字
        //接待后台 end
        //游客卡片前后缀
        internal static UInt16 SIT_SESSION_CARD_PREFIX = 391;// 游客卡片前缀
        internal static UInt16 SIT_SESSION_CARD_SUFFIX = 392;// 游客卡片后缀
        /// <summary>
        /// 391 to 393 follow 389 and 390 without a gap, so 387 to 393 form one unbroken run.
        /// </summary>
        internal static UInt16 SIT_ROLER_CHANGED = 393;// 角色变更

        /// <summary>
        /// 400 is 0x190; 394 to 399 have no name.
        /// </summary>
        internal static UInt16 SIT_SESSION_DOUBLE_RESEND = 400; //上下行是否双重冗余
        internal static UInt16 SIT_SESSION_CHOOSE_PROXY = 401;// 选择接入代理服务器

        // 性能和容灾提高部分
        internal static UInt16 SIT_MEDIA_PARAM_START = 4096;
        /// <summary>
        /// The media block is bounded by SIT_MEDIA_PARAM_START (4096, 0x1000) and
        /// SIT_MEDIA_PARAM_END (4608, 0x1200). Every named media tag, 4097 to 4123, lies strictly
        /// between them, and a new one has to stay below 4608 to remain inside those bounds.
        /// </summary>
        internal static UInt16 SIT_MEDIA_PACK_AUDIO = 4097;
        internal static UInt16 SIT_MEDIA_SELECT_PROXY_BY_RTT = 4098;
        internal static UInt16 SIT_MEDIA_FEC_PARAM = 4099;
        internal static UInt16 SIT_MEDIA_FEC_START_MIN_DR = 4100;
        internal static UInt16 SIT_MEDIA_FEC_START_MAX_DR = 4101;
        internal static UInt16 SIT_MEDIA_FEC_START_MIN_RTT = 4102;
        internal static UInt16 SIT_MEDIA_FEC_START_MAX_RTT = 4103;
        internal static UInt16 SIT_MEDIA_LBR_PARAM_OFFSET = 4104;
        internal static UInt16 SIT_MEDIA_LBR_PARAM_LOSSRATE = 4105;
        internal static UInt16 SIT_MEDIA_CHANNEL_LBR_PARAM = 4112;
        internal static UInt16 SIT_MEDIA_CHANNEL_FEC_PARAM = 4113;
        internal static UInt16 SIT_MULTI_RESEND_PARAM = 4114;
        internal static UInt16 SIT_ENABLE_NEW_JITTER_PARAM = 4115;
        internal static UInt16 SIT_STAT_UPLOAD_LEVEL_PARAM = 4116;

        /// <summary>
        /// 4112 (0x1010) through 4123 run without a gap across this blank line.
        /// </summary>
        internal static UInt16 SIT_CLIENT_USER_TRACE_PARAM = 4117;
        internal static UInt16 SIT_MEDIA_DOUB_MEDIA_BY_RTT = 4118;
        internal static UInt16 SIT_LOWLOST_JITTER_PARAM = 4119;
        internal static UInt16 SIT_JITTER_PREFETCH_COUNT = 4120;
        internal static UInt16 SIT_PKT_SEND_INTERVAL_CNT = 4121;
        internal static UInt16 SIT_LOW_DELAY_FOR_SPEAKER = 4122;  // 点击麦客上线
        internal static UInt16 SIT_JITTER_RESIZE_BY_STREAMTYPE = 4123;
        /// <summary>
        /// 4608 is 512 above the start marker, leaving 4124 to 4607 unnamed.
        /// </summary>
        internal static UInt16 SIT_MEDIA_PARAM_END = 4608;

        /// <summary>
        /// 8192 (0x2000) opens another block well above SIT_MEDIA_PARAM_END, so these tags fall
        /// outside the media bounds.
        /// </summary>
        internal static UInt16 SIT_UINFO_DISPLAY_CONTROL = 8192;      // 用户频道信息显示控制
        internal static UInt16 SIT_SERVICE_STATUS = 8193;
        internal static UInt16 SIT_SERVICE_ACCESS = 8194;
        internal static UInt16 SIT_CHARGE_ACCESS = 8195;
        internal static UInt16 SIT_TEMPLATE_ID = 8196;      // 挂件meta信息
        internal static UInt16 SIT_QUFU_ID = 8197;      // 挂件meta信息

        /// <summary>
        /// 8209 is 0x2011; 8198 to 8208 are unused between the two runs of this block.
        /// </summary>
        internal static UInt16 SIT_MEDAL_VIOLET_GOLD_SESSION = 8209;
        internal static UInt16 SIT_MEDAL_VIOLET_LOGO_URL = 8210;
        internal static UInt16 SIT_MEDAL_NAME = 8211;
        internal static UInt16 SIT_MEDAL_DESCRIPTION = 8212;
        internal static UInt16 SIT_MEDAL_LINK_URL = 8213;
        internal static UInt16 SIT_MEDAL_ID = 8214;
        internal static UInt16 SIT_AUTHENTICATED = 8215;
        internal static UInt16 SIT_CREDIT_VALUE = 8216;
        internal static UInt16 SIT_DISBAND_APPLY_TIME = 8217;
        internal static UInt16 SIT_DISBAND_STATUS = 8224;
        internal static UInt16 SIT_MEDAL_GRADE = 8225;
    }
}
