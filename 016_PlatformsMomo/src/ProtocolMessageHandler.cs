/*
 * Routes incoming protocol messages with JSON payloads to handlers chosen by a type string. Each
 * handler turns the payload into a platform object through the ResponeDataHelper extensions and
 * pushes it out with DanmuHelper.Send. Every message is logged before dispatch, and unknown types
 * are logged and dropped. The "setmsg" and "cmsg" wrappers dispatch the same payload again under
 * the type found in their "ns" or "sy" field, so one message can pass through two lookups.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Utility;

namespace Platforms.Momo
{
    internal class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Filled once in the constructor; keys are compared as exact, case-sensitive strings, and
        /// adding a duplicate key would throw when the handler is constructed.
        /// </summary>
        private Dictionary<string, Action<JObject, IProtocolContext>> MainTypeDic
          = new Dictionary<string, Action<JObject, IProtocolContext>>();
        internal ProtocolMessageHandler()
        {
            MainTypeDic.Add("setmsg", SetMsgHandler);
            MainTypeDic.Add("cmsg", CMsgHandler);
            MainTypeDic.Add("entered", JoinRoomMessageHandler); //进入房间
            MainTypeDic.Add("thumbs", StarThumbs); //点赞数量
            MainTypeDic.Add("snotice", OnlineHandler); //人气值
            //弹幕
            MainTypeDic.Add("1", ChatMessageHandler);//聊天消息
            MainTypeDic.Add("2", GiftMessageHandler); //礼物消息
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            // The message is read as an IProtocolMessage<JObject>; its MsgType picks the handler
            // and its Data is the payload passed on.
            var jMessage = message as IProtocolMessage<JObject>;
            // Line breaks are stripped so each payload is logged on a single line.
            context.ReportService.WriteLog(jMessage.MsgType + ":" + jMessage.Data.ToString().Replace("\r\n", ""));
            DispatchMsg(jMessage.Data, jMessage.MsgType, context);
        }

        private void DispatchMsg(JObject data, string type, IProtocolContext context)
        {
            // An unmatched type raises no error; the type and payload are only written to the log.
            if (MainTypeDic.ContainsKey(type))
            {
                MainTypeDic[type](data, context);
            }
            else
            {
                context.ReportService.WriteLog("unhandl type:" + type + " " + (data == null ? null : data.ToString()));
            }
        }

        private void SetMsgHandler(JObject data, IProtocolContext context)
        {
            // The whole wrapper object is passed on, so the inner handler reads its fields from
            // the same JObject; an ns value naming a wrapper type would dispatch through the table
            // again.
            DispatchMsg(data, data.GetValue("ns").Value<string>(), context);
        }
        private void CMsgHandler(JObject data, IProtocolContext context)
        {
            DispatchMsg(data, data.GetValue("sy").Value<string>(), context);
        }

        private void JoinRoomMessageHandler(JObject data, IProtocolContext context)
        {
            DanmuHelper.Send(data.ToJoinRoomMessage(context), context);
        }

        private void StarThumbs(JObject data, IProtocolContext context)
        {
            DanmuHelper.Send(data.ToStarThumbs(context), context);
        }

        private void OnlineHandler(JObject data, IProtocolContext context)
        {
            // Sends the room's online count first, then one fan count per entry in stars, then the
            // room-level follows value if it is present.
            DanmuHelper.Send(data.ToOnline(context), context);

            //星播报
            var stars = data.GetValue("stars") as JArray;
            if (stars != null)
            {
                foreach (var star in stars)
                {
                    // Each star entry is treated as an object and must carry its own "follows"
                    // field, which ToFansNumber reads.
                    var jobject = (JObject)star;
                    DanmuHelper.Send(jobject.ToFansNumber(context), context);
                }
            }

            //关注
            if (data.Property("follows") != null)
            {
                // Guarded by the follows check because ToFansNumber reads that field without
                // checking for it.
                DanmuHelper.Send(data.ToFansNumber(context), context);
            }
        }

        private void GiftMessageHandler(JObject data, IProtocolContext context)
        {
            DanmuHelper.Send(data.ToSendGiftMessage(context), context);
        }

        private void ChatMessageHandler(JObject data, IProtocolContext context)
        {
            // Chat payloads that carry a p_id are skipped and nothing is sent for them.
            if (data.GetValue("p_id") == null
            )
            {
                DanmuHelper.Send(data.ToChatMessage(context), context);
            }
        }
    }
}
