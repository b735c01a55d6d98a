/*
 * Turns gateway messages from a live room connection into platform events and on-screen danmu
 * items. Incoming messages go to the single Handler entry point, which logs the message type and
 * looks it up in a table built in the constructor, mapping type strings to private handler
 * methods. Several handlers convert their typed payload through ResponeDataHelper and push the
 * result with DanmuHelper. Login and room-join responses drive the connection sequence: a login
 * response makes the handler send room-join bytes on the same link. A later RoomJoin.Resp raises
 * the auth and prepared events and loads the follower count through RefreshFollow, which a follow
 * notification also calls.
 */
using La.Ralvovel.Live.Proto.Gateway;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Timers;

namespace Platforms.Callarel
{
    /// <summary>
    /// Holds no per-room state of its own; everything room-specific is read from the
    /// IProtocolContext passed to each call, so one instance can serve any context it is handed.
    /// </summary>
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Maps a message type string, compared exactly and case-sensitively, to the method that
        /// handles it; it is filled only by the constructor.
        /// </summary>
        private Dictionary<string, Action<object, IProtocolContext, INetLink>> MainTypeDic = new Dictionary<string, Action<object, IProtocolContext, INetLink>>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each type string
        /// registered here must be unique or construction fails.
        /// </summary>
        private ProtocolMessageHandler()
        {
            MainTypeDic.Add("Gateway.Shared.Notify", Shared_NotifyHandler);
            MainTypeDic.Add("Gateway.Gift.Notify", Gift_NotifyHandler);
            MainTypeDic.Add("Gateway.RoomJoin.Resp", RoomJoin_RespHandler);
            MainTypeDic.Add("Gateway.Manager.Notify", Manager_NotifyHandler);
            MainTypeDic.Add("Gateway.Zan.Up", Zan_UpHandler);
            MainTypeDic.Add("Gateway.Chat.Notify", Chat_NotifyHandler);
            MainTypeDic.Add("Gateway.RoomJoin.Notify", RoomJoin_NotifyHandler);
            MainTypeDic.Add("Gateway.OfficialLiveStatus.Notify", OfficialLiveStatus_NotifyHandler);
            MainTypeDic.Add("Gateway.UserAttr.Notify", UserAttr_NotifyHandler);
            MainTypeDic.Add("Gateway.Award.Notify", Award_NotifyHandler);
            MainTypeDic.Add("Gateway.GlobalMsg.Notify", GlobalMsg_NotifyHandler);
            MainTypeDic.Add("Gateway.RedEnvelope.Notify", RedEnvelope_NotifyHandler);
            MainTypeDic.Add("Gateway.HonorLevelUp.Notify", HonorLevelUp_NotifyHandler);
            MainTypeDic.Add("Gateway.Bomb.Notify", Bomb_NotifyHandler);
            MainTypeDic.Add("Gateway.Login.Req", Login_ReqHandler);
            MainTypeDic.Add("Gateway.Chat.Up", Chat_UpHandler);
            MainTypeDic.Add("Gateway.Followed.Notify", Followed_NotifyHandler);
            MainTypeDic.Add("Gateway.Login.Resp", Login_RespHandler);
            MainTypeDic.Add("Gateway.Gift.Up", Gift_UpHandler);
            MainTypeDic.Add("Gateway.RoomJoin.Up", RoomJoin_UpHandler);
            MainTypeDic.Add("Gateway.RoomUpdate.Notify", RoomUpdate_NotifyHandler);
            MainTypeDic.Add("Gateway.Banner.Notify", Banner_NotifyHandler);
            MainTypeDic.Add("Gateway.FriendStatus.Notify", FriendStatus_NotifyHandler);
            MainTypeDic.Add("Gateway.AnchorLiveStatus.Notify", AnchorLiveStatus_NotifyHandler);
            MainTypeDic.Add("Gateway.OfficialLiveLike.Notify", OfficialLiveLike_NotifyHandler);
            MainTypeDic.Add("Gateway.UserLevelUp.Notify", UserLevelUp_NotifyHandler);
            MainTypeDic.Add("Gateway.RoomLeave.Up", RoomLeave_UpHandler);
            MainTypeDic.Add("Gateway.RectifyRoom.Notify", RectifyRoom_NotifyHandler);
            MainTypeDic.Add("Gateway.Bag.Up", Bag_UpHandler);
            MainTypeDic.Add("Gateway.RoomJoin.Req", RoomJoin_ReqHandler);
            MainTypeDic.Add("Gateway.OfficialLiveLike.Up", OfficialLiveLike_UpHandler);
            MainTypeDic.Add("Gateway.Zan.Notify", Zan_NotifyHandler);
            MainTypeDic.Add("Gateway.Kickout.Notify", Kickout_NotifyHandler);
            MainTypeDic.Add("Gateway.Guard.Notify", Guard_NotifyHandler);
            MainTypeDic.Add("Gateway.Bag.Notify", Bag_NotifyHandler);
        }

        void IProtocolMessageHandler.Handler<T>(T message,IProtocolContext context)
        {
            // The type is logged before the lookup, so unregistered types still leave a log entry
            // even though nothing else happens for them.
            context.ReportService.WriteLog(message.MsgType);
            
            // Types with no entry are dropped silently rather than raising an error.
            if(MainTypeDic.ContainsKey(message.MsgType))
            {
                // Each handler receives the payload from GetData as a plain object and casts it
                // itself, so a payload of an unexpected type simply fails the cast inside that
                // handler.
                MainTypeDic[message.MsgType].Invoke(message.GetData(),context,message.Link);
            }
        }

        private void Bag_NotifyHandler(Object arg1, IProtocolContext arg2,INetLink link)
        {
            var obj = arg1 as BagNotify;
        }

        private void Guard_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as RoomGuardNotify;
            
        }
        private void Kickout_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as KickoutNotify;
            
        }
        private void Zan_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as ZanNotify;
           
        }
        private void OfficialLiveLike_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as OfficialLiveLikeNotify;
           
        }
        private void RoomJoin_ReqHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
        }
        private void Bag_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void RectifyRoom_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as RectifyRoomNotify;
           
        }
        private void RoomLeave_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void UserLevelUp_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void OfficialLiveLike_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void AnchorLiveStatus_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void FriendStatus_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void Banner_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as BannerNotify;

        }
        private void RoomUpdate_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            // One room update yields three separate danmu sends, always in the order star light,
            // online count, fight, each built from the same update object.
            var obj = arg1 as RoomUpdateNotify;

            if (obj != null)
            {
                //星光，在线人数，pk
                DanmuHelper.Send(ResponeDataHelper.ToStarLight(obj, arg2), arg2);
                DanmuHelper.Send(ResponeDataHelper.ToOnline(obj, arg2), arg2);
                DanmuHelper.Send(ResponeDataHelper.ToFight(obj,arg2),arg2);
            }

        }
        private void RoomJoin_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void Gift_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        /// <summary>
        /// Reads BaseInfoHelper from the context and writes its room-join bytes back on the link
        /// that delivered the login response; the room-join handlers only run once later room-join
        /// messages arrive.
        /// </summary>
        private void Login_RespHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            // 登录后发送进房间数据
            link.Send(new ByteArrayLinkData() { Data = arg2.Get<BaseInfoHelper>().GetWSRoomJoinData() });
        }
        private void Followed_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as FollowedNotify;
            if (obj != null)
            {
                //发送关注消息
                DanmuHelper.Send(ResponeDataHelper.ToFollowMessage(obj, arg2), arg2);
            }
            // Runs even when the payload is not a FollowedNotify, so any message of this type
            // refreshes the follower count.
            RefreshFollow(arg2);
        }
        private void Chat_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void Login_ReqHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
        }

        private void Bomb_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
         
        }
        private void HonorLevelUp_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            
        }
        private void RedEnvelope_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
             
        }
        private void GlobalMsg_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            
        }
        private void Award_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void UserAttr_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as UserAttrNotify;
             
        }
        private void OfficialLiveStatus_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            
        }
        /// <summary>
        /// The two type checks are independent: a payload that is a SharedNotify is sent through
        /// one ToJoinRoomMessage overload, a RoomJoinNotify through the other, and a payload of
        /// neither type sends nothing.
        /// </summary>
        private void RoomJoin_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            if (arg1 is SharedNotify)
            {
                //发送进房间消息
                DanmuHelper.Send(ResponeDataHelper.ToJoinRoomMessage(arg1 as SharedNotify, arg2), arg2);
            }

            if (arg1 is RoomJoinNotify)
            {
                //发送进房间消息
                DanmuHelper.Send(ResponeDataHelper.ToJoinRoomMessage(arg1 as RoomJoinNotify, arg2), arg2);
            }
        }
        private void Chat_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as ChatNotify;
           
            // Printed for every chat that has a user, including the ones the next check keeps from
            // being sent.
            if (obj != null && obj.User != null)
                Console.WriteLine("Authed:" + obj.User.Authed);

            // Chats are forwarded only when the payload and its User are present and H is not 1;
            // for example a chat with H equal to 0 is sent, one with H equal to 1 is only printed.
            if(obj != null&&obj.User!=null&&obj.H!=1)
            {
                //发送聊天消息
                DanmuHelper.Send(ResponeDataHelper.ToChatMessage(obj, arg2), arg2);
            }

        }
        private void Zan_UpHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {

        }
        private void Manager_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var obj = arg1 as ManagerNotify;
            
        }
        /// <summary>
        /// Completes the join sequence started by the login response; the payload itself is not
        /// read, only values already stored in the context.
        /// </summary>
        private void RoomJoin_RespHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            var cookie = arg2.Get<CookieContainer>();
            // The auth event needs both a CookieContainer and a User in the context; if either is
            // missing the auth step is skipped but the prepared event below is still sent.
            if (cookie != null)
            {
                var user = arg2.Get<Calabash.Platform.Model.User>();
                if (user != null)
                {
                    arg2.EventMessageService.SendMessage(new AuthSuccessedMessage() { Message = user });
                }
            }
            // The prepared event carries whatever ProtocolPreparedEventArgs the context holds and
            // is sent after any auth event, so listeners see authentication before readiness.
            var preparedArgs = arg2.Get<ProtocolPreparedEventArgs>();
            var message = new ProtocolPreparedMessage() { Message = preparedArgs };
            arg2.EventMessageService.SendMessage(message);
            // Loads the follower count as the last step, after both events have been sent.
            RefreshFollow(arg2);

        }
        private void Gift_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            // A payload that is not a GiftNotify is ignored without any send.
            var obj = arg1 as GiftNotify;
            if (obj != null)
            {
                //发送礼物消息
                DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(obj, arg2), arg2);
            }
        }
        private void Shared_NotifyHandler(Object arg1, IProtocolContext arg2, INetLink link)
        {
            //不处理
            var obj = arg1 as SharedNotify;
        }

        /// <summary>
        /// Fetches the room info string from BaseInfoHelper, parses it as JSON and publishes its
        /// follow field as the room's FansNum property. For example, info of {"follow": 42} sends
        /// Value "42". The follow field must be present and convertible to int, or the conversion
        /// fails and the exception propagates out of the calling handler.
        /// </summary>
        private void RefreshFollow(IProtocolContext arg2)
        {
            //刷新关注人数
            var helper = arg2.Get<BaseInfoHelper>();
            // The room info is fetched again on each call, so each refresh reflects the count at
            // that moment rather than a cached one.
            var info = helper.GetRoomInfo();
            var jObj = JsonConvert.DeserializeObject<JObject>(info);
            DanmuHelper.Send(new PropertyValue()
            {
                Owner = PropertyOwner.Room,
                Property = DanmuHelper.FansNum,
                Value = jObj.GetValue("follow").Value<int>().ToString()
            }, arg2);
        }

       

    }
}
