/*
 * Maps message names to uint identifiers in three name groups: URI_LOGIN_, URI_SESS_ and
 * URI_SERVICE_. The part after the prefix matches a message class or its doc comment; for example,
 * URI_SESS_PDisableVoice is 12290, the 0x3002 noted on PDisableVoice. All entries are static uint
 * fields, not const, so they can be compared at runtime but cannot be switch case labels.
 */
namespace Platforms.YY
{
    internal class ProtoUris
    {
        /// <summary>
        /// This one request has three response entries: ResLBS 2049, ResSIGNAL 4612, and ResAP
        /// 5380, which is listed further down. Values are not sorted, so a clash with a new entry
        /// shows only by checking the whole table.
        /// </summary>
        internal static uint URI_LOGIN_PExchangeKey = 4356;
        internal static uint URI_LOGIN_PExchangeKeyResLBS = 2049;
        internal static uint URI_LOGIN_PExchangeKeyResSIGNAL = 4612;
        internal static uint URI_LOGIN_PExchangeKeyExt = 12804;
        internal static uint URI_LOGIN_PExchangeKeyExtRes = 13060;
        /// <summary>
        /// UpdateUInfo and RepUpdateUInfo both hold 515, so the two compare equal.
        /// </summary>
        internal static uint URI_LOGIN_UpdateUInfo = 515;
        internal static uint URI_LOGIN_RepUpdateUInfo = 515;
        /// <summary>
        /// Many request/response pairs differ by 256, such as 1795 and 2051 here, but not all do.
        /// PReqOnlineUser and PReqOnlineUserRes differ by 254, so a response value cannot be worked
        /// out from its request.
        /// </summary>
        internal static uint URI_LOGIN_GetAndCheckUInfo = 1795;
        internal static uint URI_LOGIN_RepGetAndCheckUInfo = 2051;
        internal static uint URI_LOGIN_BatchGetUserInfo = 26115;
        internal static uint URI_LOGIN_RepBatchGetUserInfo = 26371;
        internal static uint URI_LOGIN_PLoginLbsLite = 5121;
        internal static uint URI_LOGIN_PLoginLbsLiteRes = 5377;
        internal static uint URI_LOGIN_PJoinUserGroupReq = 10498308;
        internal static uint URI_LOGIN_PLeaveUserGroupReq = 10498564;
        internal static uint URI_LOGIN_PJoinUserGroupBatchReq = 10498820;
        internal static uint URI_LOGIN_PLeaveUserGroupBatchReq = 10499076;
        internal static uint URI_LOGIN_PExchangeKeyResAP = 5380;
        internal static uint URI_LOGIN_PCS_APLogin = 775684;
        internal static uint URI_LOGIN_PCS_APLoginRes = 775940;
        internal static uint URI_LOGIN_PCS_APLoginWrap = 776196;
        internal static uint URI_LOGIN_PCS_APPing = 794116;
        internal static uint URI_LOGIN_PCS_APPong = 794372;
        internal static uint URI_LOGIN_PCS_APForceOut = 795140;
        internal static uint URI_LOGIN_PAPRouter = 512011;
        internal static uint URI_LOGIN_POnUniCast = 3148802;
        internal static uint URI_LOGIN_UDBYYLoginReq = 2281;
        internal static uint URI_LOGIN_UDBYYLoginRes = 2537;
        internal static uint URI_LOGIN_PCS_GetAPInfo = 29470;
        internal static uint URI_LOGIN_PCS_GetAPInfoRes = 29726;
        internal static uint URI_LOGIN_PUDBLoginNormal = 18798;
        internal static uint URI_LOGIN_PUDBLoginNormalRes = 19054;
        internal static uint URI_LOGIN_PUDBLogin3rd = 19310;
        internal static uint URI_LOGIN_PUDBLogin3rdRes = 19566;
        internal static uint URI_LOGIN_PUDBLoginAnonymous = 19822;
        internal static uint URI_LOGIN_PUDBLoginAnonymousRes = 20078;
        internal static uint URI_LOGIN_PCS_CliAPLoginAuth = 778244;
        internal static uint URI_LOGIN_PCS_CliAPLoginAuthRes = 778500;
        internal static uint URI_LOGIN_PCS_CliAPLoginAuth2 = 779268;
        internal static uint URI_LOGIN_PCS_CliAPLoginAuth2Res = 779524;
        /// <summary>
        /// The session group starts here. Its values run from 1348 to 3854594 and are not in order.
        /// </summary>
        internal static uint URI_SESS_POneChatText = 9474;
        internal static uint URI_SESS_POnTuoren = 11266;
        internal static uint URI_SESS_PChangePInfo = 25348;
        internal static uint URI_SESS_PChangeFolder = 25090;
        /// <summary>
        /// POnSessKickOff2 (79106) and POnSessKickOff (2441218) are separate identifiers, and the
        /// suffix does not follow value order.
        /// </summary>
        internal static uint URI_SESS_POnSessKickOff2 = 79106;
        internal static uint URI_SESS_POnSessKickOff = 2441218;
        internal static uint URI_SESS_PSerialPack2 = 213506;
        internal static uint URI_SESS_PGetChannelInfoBaseRes2 = 230914;
        internal static uint URI_SESS_PGetChannelInfoBaseZipRes2 = 231170;
        internal static uint URI_SESS_PJoinChannelReq = 2048258;
        internal static uint URI_SESS_PJoinChannelRes = 2048514;
        internal static uint URI_SESS_PLeaveChannelReq = 2049794;
        internal static uint URI_SESS_PLeaveChannelRes = 2050050;
        /// <summary>
        /// This value is distinct from URI_SERVICE_PSS_GetSubChannelInfo (856920), the identifier
        /// named in the PSS_GetSubChannelInfo class comment.
        /// </summary>
        internal static uint URI_SESS_PGetSubChannelInfo = 2050306;
        internal static uint URI_SESS_PGetSubChannelInfoRes = 2050562;
        internal static uint URI_SESS_POnChangeFolderRes = 2439426;
        internal static uint URI_SESS_PMutiJoinKick = 2051330;
        internal static uint URI_SESS_PDisableVoice = 12290;
        internal static uint URI_SESS_PBroadcastImageUrl = 3354626;
        internal static uint URI_SESS_PUpdateChanelInfo = 16647;
        internal static uint URI_SESS_POnMemberUpdated = 16903;
        internal static uint URI_SESS_PLinkdToVideoSdk = 2663778;
        internal static uint URI_SESS_PGetVideoProxyList = 2666082;
        internal static uint URI_SESS_PGetVideoProxyInfoRes2 = 2569218;
        internal static uint URI_SESS_PRequestMediaProxyViaLinkd = 1348;
        internal static uint URI_SESS_PRequestMediaProxyViaLinkdRes = 1604;
        /// <summary>
        /// This version 3 pair differs by 160 rather than 256.
        /// </summary>
        internal static uint URI_SESS_PGetVideoProxyList3 = 2712162;
        internal static uint URI_SESS_PGetVideoProxyInfoRes3 = 2712322;
        internal static uint URI_SESS_PIAmSpeaking4 = 3482370;
        internal static uint URI_SESS_PClientSvcReq = 3095044;
        internal static uint URI_SESS_PReqOnlineUser = 3095300;
        internal static uint URI_SESS_PReqOnlineUserRes = 3095554;
        internal static uint URI_SESS_PReqAdminInfo = 3096322;
        internal static uint URI_SESS_PReqAdminInfoRes = 3096578;
        internal static uint URI_SESS_PReqChannelInfo = 3096834;
        internal static uint URI_SESS_PPushOnlineData = 3097090;
        /// <summary>
        /// PClientSvcRes is 2302 above PClientSvcReq (3095044), and PReqChannelInfoRes (3123714)
        /// sits far from PReqChannelInfo (3096834), so these pairs match by name only.
        /// </summary>
        internal static uint URI_SESS_PClientSvcRes = 3097346;
        internal static uint URI_SESS_PReqChannelInfoRes = 3123714;
        internal static uint URI_SESS_PSubChannelUserReq = 3124738;
        internal static uint URI_SESS_PSubChannelUserRes = 3124994;
        internal static uint URI_SESS_PChannelUserCountReq = 3125250;
        internal static uint URI_SESS_PChannelUserCountRes = 3125506;
        internal static uint URI_SESS_PQueryUserInfoReq = 3125762;
        internal static uint URI_SESS_PQueryUserInfoRes = 3126018;
        internal static uint URI_SESS_PPullOnlineUserReq = 3126274;
        internal static uint URI_SESS_PPullOnlineUserRes = 3126530;
        internal static uint URI_SESS_PPullAdminReq = 3127554;
        internal static uint URI_SESS_PPullAdminRes = 3127810;
        /// <summary>
        /// This response is 768 above its request.
        /// </summary>
        internal static uint URI_SESS_PSetUserSpeakable = 1926146;
        internal static uint URI_SESS_PSetUserSpeakableRes = 1926914;
        internal static uint URI_SESS_PGetChatCtrlReq = 3143682;
        internal static uint URI_SESS_PGetChatCtrlRes = 3143938;
        /// <summary>
        /// The Zip variant is 512 above the request and 256 above the plain response.
        /// </summary>
        internal static uint URI_SESS_PGetChatCtrlResZip = 3144194;
        internal static uint URI_SESS_PPushChannelUserCount = 3139586;
        internal static uint URI_SESS_PMaixuJoin = 25858;
        internal static uint URI_SESS_PGetMicrophoneList = 209666;
        internal static uint URI_SESS_PLeaveQueueBatch = 40450;
        internal static uint URI_SESS_PJoinQueue = 12802;
        internal static uint URI_SESS_PLeaveQueue = 13058;
        internal static uint URI_SESS_PKickOffQueue = 13314;
        internal static uint URI_SESS_PDoubleTimeQueue = 13570;
        internal static uint URI_SESS_PMuteQueue = 13826;
        internal static uint URI_SESS_PTurnQueue = 14338;
        internal static uint URI_SESS_PTimeOutQueue = 14594;
        internal static uint URI_SESS_PDisableQueue = 14850;
        internal static uint URI_SESS_PTuoRenQueue = 15362;
        internal static uint URI_SESS_PKickAllQueue = 17922;
        internal static uint URI_SESS_PJoinQueueRes = 20482;
        internal static uint URI_SESS_PMaixuSerialPack = 3100418;
        internal static uint URI_SESS_PMoveQueue2 = 3328258;
        internal static uint URI_SESS_PTopQueue2 = 3328514;
        internal static uint URI_SESS_PGetChorusListRes = 3380482;
        internal static uint URI_SESS_PAddChorus = 3379202;
        internal static uint URI_SESS_PRemoveChorus = 3379970;
        /// <summary>
        /// Used by the PGetMaixuListReq and PGetMaixuListRes classes; 3854594 is 256 above 3854338.
        /// </summary>
        internal static uint URI_SESS_PGetMaixuListReq = 3854338;
        internal static uint URI_SESS_PGetMaixuListRes = 3854594;
        /// <summary>
        /// The service group starts here. Its values run from 3592 to 3115608.
        /// </summary>
        internal static uint URI_SERVICE_PExchangeKeyRes = 34562;
        internal static uint URI_SERVICE_PSManagerQuery = 3592;
        internal static uint URI_SERVICE_PSManagerReply = 3848;
        internal static uint URI_SERVICE_PSS_GPServiceProxyAddrListZip3 = 435800;
        internal static uint URI_SERVICE_PLoginServiceProxy2 = 127576;
        internal static uint URI_SERVICE_PLoginServiceProxyRes2 = 127832;
        internal static uint URI_SERVICE_PLoginServiceProxyTL = 128088;
        internal static uint URI_SERVICE_PLoginServiceProxyResTL = 128344;
        internal static uint URI_SERVICE_PServiceProxyUpdateSubSid = 132184;
        internal static uint URI_SERVICE_PServiceProxyPing = 30040;
        internal static uint URI_SERVICE_PServiceProxyPingRes = 30296;
        internal static uint URI_SERVICE_PULServiceMsgHash2 = 79960;
        /// <summary>
        /// These three match the class comments on PDLServiceMsgBySid, PDLServiceMsgByUid2 and
        /// PDlUserGroupMsg.
        /// </summary>
        internal static uint URI_SERVICE_PDLServiceMsgBySid = 28760;
        internal static uint URI_SERVICE_PDLServiceMsgByUid2 = 80216;
        internal static uint URI_SERVICE_PDlUserGroupMsg = 533080;
        internal static uint URI_SERVICE_PLoginSvcProxy = 640344;
        internal static uint URI_SERVICE_PLoginSvcProxyRes = 640600;
        internal static uint URI_SERVICE_PJoinChannel = 641112;
        internal static uint URI_SERVICE_PLeaveChannel = 641368;
        /// <summary>
        /// Both values of this pair map to one layout, since PTextChatServiceRes derives from
        /// PTextChatServiceReq unchanged.
        /// </summary>
        internal static uint URI_SERVICE_PTextChatServiceReq = 3104344;
        internal static uint URI_SERVICE_PTextChatServiceRes = 3104600;
        internal static uint URI_SERVICE_PTextChatServiceBigChanReq = 3104856;
        internal static uint URI_SERVICE_PTextChatServiceBigChanRes = 3105112;
        internal static uint URI_SERVICE_PTextChatServiceResultRes = 3115608;
        internal static uint URI_SERVICE_PJoinUserGroup = 642648;
        internal static uint URI_SERVICE_PLeaveUserGroup = 642904;
        internal static uint URI_SERVICE_PSubServiceTypes = 643160;
        internal static uint URI_SERVICE_PUnsubServiceTypes = 643416;
        internal static uint URI_SERVICE_PServiceUInfoBroadUpdate2 = 283736;
        internal static uint URI_SERVICE_PSS_GetSubChannelInfo = 856920;
        internal static uint URI_SERVICE_PSS_GetSubChannelInfoRes = 857176;
        internal static uint URI_SERVICE_PSS_GetSubChannelList = 857944;
        internal static uint URI_SERVICE_PSS_GetSubChannelListRes = 858200;
        internal static uint URI_SERVICE_PServiceUInfoExLoginReq = 385624;
        internal static uint URI_SERVICE_PServiceUInfoExLoginRes = 385880;
        internal static uint URI_SERVICE_PServiceUInfoExModifyReq = 386136;
        internal static uint URI_SERVICE_PServiceUInfoExModifyRes = 386392;
        internal static uint URI_SERVICE_PServiceUInfoReq = 61528;
        internal static uint URI_SERVICE_PServiceUInfoReq2 = 282968;
        internal static uint URI_SERVICE_PServiceUInfoRes2 = 283224;
        internal static uint URI_SERVICE_PServiceUInfoBroadRes2 = 283480;
        internal static uint URI_SERVICE_PBasicCardInfoExReq = 388440;
        internal static uint URI_SERVICE_PBasicCardInfoExRes = 388696;
    }
}
