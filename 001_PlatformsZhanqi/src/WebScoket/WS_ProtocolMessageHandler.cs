/*
 * Dispatches incoming JSON messages by their cmdid to handlers registered in the constructor. The
 * login response sends a prepared event; chat, user count, gift and fans-level messages are
 * converted by ZhanqiDanmuHelper and forwarded through DanmuHelper.Send.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json.Linq;
using Platforms.Zhanqi.Model;
using System;
using System.Collections.Generic;

namespace Platforms.Zhanqi.WebScoket
{
    class WS_ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Maps a cmdid value to the action that converts and forwards that message; keys are
        /// case-sensitive.
        /// </summary>
        Dictionary<string, Action<JObject, INetLink, IProtocolContext>> Handlers = new Dictionary<string, Action<JObject, INetLink, IProtocolContext>>();
        WS_ProtocolMessageHandler()
        {
            Handlers.Add("loginresp", (data, link, context) => context.EventMessageService.SendMessage(ZhanqiDanmuHelper.ToProtocolPreparedMessage(context)));
            Handlers.Add("chatmessage", (data, link, context) => DanmuHelper.Send(ZhanqiDanmuHelper.ToChatMessage(data, context), context));
            Handlers.Add("getuc", (data, link, context) => DanmuHelper.Send(ZhanqiDanmuHelper.ToUserCount(data.GetValue("count").Value<int>()), context));
            Handlers.Add("Gift.Use", (data, link, context) => DanmuHelper.Send(ZhanqiDanmuHelper.ToSendGift(data, context), context));
            Handlers.Add("notefanslevel", (data, link, context) => DanmuHelper.Send(ZhanqiDanmuHelper.ToJoinRoom(data, context), context));
        }
        /// <summary>
        /// Every message is logged in full, then handled if its cmdid is registered; unknown cmdids
        /// are ignored.
        /// </summary>
        private void Handler<T>(T message, IProtocolContext context) where T : IProtocolMessage
        {
            // A message whose payload is not a JObject gives null here.
            JObject data = (message as IProtocolMessage<JObject>).Data;
            if (data == null) return;
            // Throws if the object has no cmdid; that exception is not caught here.
            string msgType = data.GetValue("cmdid").Value<string>();
            context.ReportService.WriteLog(data.ToString());
            Action<JObject, INetLink, IProtocolContext> action = null;
            if (Handlers.TryGetValue(msgType, out action))
            {
                // Handler failures are logged and swallowed, so one bad message does not stop
                // later ones.
                try
                {
                    action(data, message.Link, context);
                }
                catch (Exception e)
                {
                    context.ReportService.WriteLog(e.Message);
                    context.ReportService.WriteLog(e.StackTrace);
                }
            }
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            Handler<T>(message, context);
        }
    }
}
