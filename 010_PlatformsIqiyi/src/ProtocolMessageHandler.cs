/*
 * Dispatches parsed chat frames. Each JSON object in a message is routed by its integer "t" field
 * to a static handler. That handler converts the object with ResponeDataHelper and sends the
 * result through DanmuHelper. Types 51, 1, 2, 3 and 4 go to chat, gift, system info, room join and
 * forbid-chat handling; any other type is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using Newtonsoft.Json.Linq;

namespace Platforms.Iqiyi
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {

        /// <summary>
        /// The handlers are static because a field initializer cannot reference instance methods.
        /// Supporting a new type means adding an entry here.
        /// </summary>
        Dictionary<int, Action<JObject, IProtocolContext>> TypeDic = new Dictionary<int, Action<JObject, IProtocolContext>>() {
            {51,DanmuHandler},
            {1,GiftHandler},
            {2,SysInfoHandler},
            {3,JoinRoomHandler},
            {4,ForbidChatHandler},
        };

        internal ProtocolMessageHandler()
        {
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            if (message != null)
            {
                var MSG = message as IProtocolMessage<List<JObject>>;
                var msg = MSG.Data;
                // One frame can carry several objects, and each is dispatched independently in
                // array order.
                foreach (var item in msg)  
                {
                    int type = GetType(item);
                    if (TypeDic.ContainsKey(type))
                    {
                        TypeDic[type].Invoke(item, context);
                    }
                }
            }
        }

        private int GetType(JObject item)
        {
            // If "t" is missing this throws, and the remaining objects in the same frame are not
            // processed.
            return item.GetValue("t").Value<int>();
        }

        private static void ForbidChatHandler(JObject arg1, IProtocolContext arg2)
        {
            // If "ct" is missing this throws.
            var content = arg1.GetValue("ct").Value<string>();
            if (!String.IsNullOrEmpty(content))
            {
                Calabash.Platform.Utility.DanmuHelper.Send(ResponeDataHelper.ToNoticeMessage(content), arg2);
            }
        }

        private static void SysInfoHandler(JObject arg1, IProtocolContext arg2)
        {
            // Only system messages whose content contains the fixed follow marker text become
            // follow messages; all others are dropped.
            if (arg1.GetValue("ct") != null)
            {
                string content = arg1.GetValue("ct").Value<string>();

                if (content.Contains("关注了主播"))
                {
                    Calabash.Platform.Utility.DanmuHelper.Send(ResponeDataHelper.ToFollowMessage(arg1, arg2), arg2);
                }
            }
        }
        private static void JoinRoomHandler(JObject arg1, IProtocolContext arg2)
        {
            Calabash.Platform.Utility.DanmuHelper.Send(ResponeDataHelper.ToJoinRoomMessage(arg1, arg2), arg2);
        }

        private static void GiftHandler(JObject arg1, IProtocolContext arg2)
        {
            Calabash.Platform.Utility.DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(arg1, arg2), arg2);
        }

        private static void DanmuHandler(JObject arg1, IProtocolContext arg2)
        {
            Calabash.Platform.Utility.DanmuHelper.Send(ResponeDataHelper.ToChatMessage(arg1, arg2), arg2);
        }

    }
}
