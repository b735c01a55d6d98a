/*
 * Routes incoming room messages to converters. A room-info payload becomes a batch of property
 * values. A message-info payload carries a list of events, and each is dispatched by its integer
 * event code through a code-to-handler table built in the constructor. Handlers that act turn the
 * event JSON into a platform message via ResponeDataHelper and pass it to DanmuHelper.Send with
 * the same context, so every output leaves through one send path.
 */
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;

namespace Platforms.Meipai
{
    using Calabash.Platform.Model;
    using Calabash.Platform.Utility;
    using Newtonsoft.Json.Linq;

    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Maps each event code to its handler; it is filled once in the constructor and only read
        /// afterwards. Codes 15 to 17 and any code above 18 have no entry, so such events are
        /// dropped by the dispatcher.
        /// </summary>
        Dictionary<int, Action<JObject, INetLink, IProtocolContext>> DanmuDic = new Dictionary<int, Action<JObject, INetLink, IProtocolContext>>();

        public ProtocolMessageHandler()
        {
            // Dictionary.Add throws on a repeated key, so each code can be registered only once.
            DanmuDic.Add(1, UserInHandler);
            DanmuDic.Add(2, UserOutHandler);
            DanmuDic.Add(3, UserTimeOutHandler);
            DanmuDic.Add(4, DanmuHandler);
            DanmuDic.Add(5, SmallLikeHandler);
            DanmuDic.Add(6, BigLikeHandler);
            DanmuDic.Add(7, FollowHandler);
            DanmuDic.Add(8, SystemInfoHandler);
            DanmuDic.Add(9, ShareHandler);
            DanmuDic.Add(10, GiftHandler);
            DanmuDic.Add(11, ReConnectHandler);
            DanmuDic.Add(12, RankHandler);
            DanmuDic.Add(13, SetManagerHandler);
            DanmuDic.Add(14, StopPushFlowHandler);
            DanmuDic.Add(18, LinkMicrophoneHandler);//申请上麦信息
        }

        private void LinkMicrophoneHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        private void StopPushFlowHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            
        }

        /// <summary>
        /// Builds a notice from the nick plus a suffix chosen by the integer 'type': 1 and 3 give
        /// the set-as-admin text, 2 the removed-as-admin text and 4 the muted text. Any other type
        /// leaves the suffix empty, so the notice is just the nick. There is no catch here, so an
        /// exception leaves Handler and the rest of the current event list is not processed.
        /// </summary>
        private void SetManagerHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            string text = "";
            if (arg1.GetValue("type").Value<int>() == 1)
            {
                text = "被设置为管理员";
            }
            if (arg1.GetValue("type").Value<int>() == 2)
            {
                text = "被取消管理员";
            }
            if (arg1.GetValue("type").Value<int>() == 3)
            {
                text = "被设置为管理员";
            }
            if (arg1.GetValue("type").Value<int>() == 4)
            {
                text = "被禁言";
            }
            DanmuHelper.Send(ResponeDataHelper.ToNoticeMessage(arg1.GetValue("nick") + text, arg3), arg3);
        }

        private void RankHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        private void ReConnectHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        /// <summary>
        /// Any exception from conversion or sending is caught and logged with the raw event JSON,
        /// so one bad gift event does not stop later events in the same list.
        /// </summary>
        private void GiftHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            try
            {
                DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(arg1, arg3), arg3);
            }
            catch (Exception)
            {
                arg3.ReportService.WriteLog("ToSendGiftMessage:" + arg1.ToString());
            }
        }

        private void ShareHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            DanmuHelper.Send(ResponeDataHelper.ToNoticeMessage(arg1.GetValue("nick").Value<string>() + "分享了直播间", arg3), arg3);
        }

        private void SystemInfoHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            string text = arg1.GetValue("sysMsg").Value<string>();
            DanmuHelper.Send(ResponeDataHelper.ToNoticeMessage(text, arg3), arg3);
        }

        private void FollowHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            try
            {
                DanmuHelper.Send(ResponeDataHelper.ToFollowMessage(arg1, arg3), arg3);
            }
            catch (Exception)
            {
                arg3.ReportService.WriteLog("ToFollowMessage:" + arg1.ToString());
            }
        }

        private void BigLikeHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        private void SmallLikeHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        private void DanmuHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            try
            {
                DanmuHelper.Send(ResponeDataHelper.ToChatMessage(arg1, arg3), arg3);
            }
            catch (Exception)
            {
                arg3.ReportService.WriteLog("ToChatMessage:" + arg1.ToString());
            }
        }

        private void UserTimeOutHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        private void UserOutHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

        }

        /// <summary>
        /// Only code 1 is routed here, but the converter still derives its entering or leaving
        /// label from the event field itself.
        /// </summary>
        private void UserInHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            try
            {
                DanmuHelper.Send(ResponeDataHelper.ToJoinRoomMessage(arg1, arg3), arg3);
            }
            catch (Exception)
            {
                arg3.ReportService.WriteLog("ToJoinRoomMessage:" + arg1.ToString());
            }
        }

        /// <summary>
        /// A message that is not an IProtocolMessage&lt;JObject&gt; is ignored without logging;
        /// only a null message is logged. RoomInfo and MessageInfo are the two link types acted on,
        /// and others fall through.
        /// </summary>
        public void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            if(message == null)
            {
                context.ReportService.WriteLog("消息处理失败");
                return;
            }

            var data = message as IProtocolMessage<JObject>;

            if (data != null)
            {
                var buffer = data.Data;

                if (data.MsgType == LinkType.RoomInfo)
                {
                    RoomInfo(buffer, data.Link, context);
                }
                else if (data.MsgType == LinkType.MessageInfo)
                {
                    // MessageInfo payloads must hold a 'list' array of objects. Each element is
                    // cast to JObject and dispatched in array order, e.g. events [1, 4, 10] yield
                    // a join, a chat and a gift message in that order.
                    var list = buffer.GetValue("list") as JArray;
                    foreach (var item in list)
                    {
                        var temp = (JObject)item;

                        var key = GetType(temp);
                        // ContainsKey guards the indexer, which would throw KeyNotFoundException
                        // for an unregistered code.
                        if (DanmuDic.ContainsKey(key))
                        {
                            DanmuDic[key](temp, data.Link, context);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the integer 'event' field that selects the handler.
        /// </summary>
        private int GetType(JObject item)
        {
            return item.GetValue("event").Value<int>();
        }

        /// <summary>
        /// Sends each converted property separately, in the order ToRoomInfo lists them; there is
        /// no catch, so a conversion failure propagates out of Handler.
        /// </summary>
        private void RoomInfo(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            ResponeDataHelper.ToRoomInfo(arg1, arg3).ForEach(x => DanmuHelper.Send(x, arg3));
        }
    }
}
