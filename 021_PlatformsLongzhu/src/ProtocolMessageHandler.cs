/*
 * Dispatches parsed id/type/msg records to handlers chosen by their type string. The private
 * constructor fills a dictionary of handlers. Handlers for chat, gift and several join types turn
 * the msg object into a room message through ResponeDataHelper and send it, while the other
 * registered handlers do nothing. Handler expects the list built by ProtocolMessageConvertor and
 * logs each record before calling its handler, or logs the type as unhandled. OnLinkOpend
 * publishes a prepared event and, when the context holds a User, an auth-success event.
 */
#region
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
#endregion
namespace Platforms.Longzhu
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Keyed by record type and filled only in the constructor; each entry wraps a handler so
        /// records with a null msg are skipped.
        /// </summary>
        Dictionary<String, Action<JObject, INetLink, IProtocolContext>> handlerDic = new Dictionary<String, Action<JObject, INetLink, IProtocolContext>>();

        private ProtocolMessageHandler()
        {
            AddMessageHandler("chat", ChatHandler);
            AddMessageHandler("gradeuserjoin", GradeuserjoinHandler);
            AddMessageHandler("onlineuserjoin", OnlineuserjoinHandler);
            AddMessageHandler("vipjoin", VipjoinHandler);
            AddMessageHandler("mh-achieved", Mh_achievedHandler);
            AddMessageHandler("rolling", RollingHandler);
            AddMessageHandler("gift", GiftHandler);
            AddMessageHandler("rollvip", RollvipHandler);
            AddMessageHandler("commonjoin", CommonjoinHandler);
            AddMessageHandler("vehiclejoin", VehiclejoinHandler);
        }

        /// <summary>
        /// Registered but empty, so commonjoin records are accepted and dropped without the
        /// unhandled-type log.
        /// </summary>
        private void CommonjoinHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
        }

        private void VehiclejoinHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            var danmu = ResponeDataHelper.ToJoinRoomMessage(arg1, arg3);
            ResponeDataHelper.Send(danmu, arg3);
        }

        private void HostjoinHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            var danmu = ResponeDataHelper.ToJoinRoomMessageHost(arg1, arg3);
            ResponeDataHelper.Send(danmu, arg3);
        }

        private void RollvipHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
        }

        private void GiftHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            var danmu = ResponeDataHelper.ToSendGiftMessage(arg1, arg3);
            ResponeDataHelper.Send(danmu, arg3);
        }

        private void RollingHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
        }

        private void Mh_achievedHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
        }

        /// <summary>
        /// Logs the raw msg before converting it, unlike the chat and gift handlers.
        /// </summary>
        private void VipjoinHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

            arg3.ReportService.WriteLog(arg1.ToString());
            var danmu = ResponeDataHelper.ToJoinRoomMessage(arg1, arg3);
            ResponeDataHelper.Send(danmu, arg3);
        }

        private void OnlineuserjoinHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
        }

        private void GradeuserjoinHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {

            arg3.ReportService.WriteLog(arg1.ToString());
            var danmu = ResponeDataHelper.ToJoinRoomMessage(arg1, arg3);
            ResponeDataHelper.Send(danmu, arg3);
        }

        private void ChatHandler(JObject arg1, INetLink arg2, IProtocolContext arg3)
        {
            var danmu = ResponeDataHelper.ToChatMessage(arg1, arg3);
            ResponeDataHelper.Send(danmu, arg3);
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            Handler<T>(message, context);
        }


        void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            // The cast expects the list payload from ProtocolMessageConvertor; a message with any
            // other payload type yields null here.
            List<WebSocketData<JObject>> dataL = (message as IProtocolMessage<List<WebSocketData<JObject>>>).Data;
            foreach (var data in dataL)
            {
                // msg is logged on one line with its CRLF breaks removed, or as empty text when it
                // is null.
                context.ReportService.WriteLog("ProtocolMessageHandler " + data.type + ":" + (data.msg == null ? "" : data.msg.ToString().Replace("\r\n", "")));
                // Lookup uses the exact, case-sensitive type string: "gift" reaches GiftHandler,
                // while "Gift" is logged as unhandled.
                if (handlerDic.ContainsKey(data.type))
                {
                    // A null msg still reaches the wrapper added by AddMessageHandler, which then
                    // skips the actual handler.
                    handlerDic[data.type]((JObject)data.msg, message.Link, context);
                }
                else
                {
                    context.ReportService.WriteLog("未处理类型：" + data.type);
                }
            }
        }

        /// <summary>
        /// The prepared event is sent before the optional auth event, and both payloads are read
        /// from the context.
        /// </summary>
        internal void OnLinkOpend(IWebSocketLink link, IProtocolContext context)
        {
            context.EventMessageService.SendMessage(new ProtocolPreparedMessage
            {
                Message = context.Get<ProtocolPreparedEventArgs>()
            });
            var user = context.Get<User>();
            if (user != null)
            {
                context.EventMessageService.SendMessage(new AuthSuccessedMessage
                {
                    Message = user
                });
            }
            return;
        }

        void AddMessageHandler(String type, Action<JObject, INetLink, IProtocolContext> handler)
        {
            // The first registration for a type wins, and later ones for the same type are
            // ignored.
            if (!handlerDic.ContainsKey(type))
                handlerDic.Add(type, (o, n, p) => { if (o != null) handler(o, n, p); });
        }
        List<string> TypeList = new List<string>();
        /// <summary>
        /// Keeps the distinct type strings in first-seen order and logs them each followed by a
        /// comma, so chat then gift logs "chat,gift,".
        /// </summary>
        void SetTypeData(string t, IProtocolContext context)
        {
            if (TypeList.FirstOrDefault(x => x == t) == null)
                TypeList.Add(t);
            string typeStr = ""; TypeList.ForEach(e => typeStr += e + ",");
            context.ReportService.WriteLog(typeStr);
        }
    }
}
