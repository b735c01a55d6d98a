/*
 * Dispatches decoded items by their type field. A table filled in the constructor maps type names
 * to handlers. Most handlers convert the Decode into a platform message and pass it to
 * DanmuHelper.Send, while loginres and memberinfores go to ResponseHelper. Handler expects a
 * message carrying a List<Decode> and its link, logs each typed item and runs the matching
 * handler.
 */
using System.Collections.Generic;
using System;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Douyu.Model;
namespace Platforms.Douyu.Proto.Standard
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Lookup uses the exact type string with the default case-sensitive comparer, and
        /// registering a type twice would make Add throw.
        /// </summary>
        Dictionary<string, Action<Decode, INetLink, IProtocolContext>> Handlers = new Dictionary<string, Action<Decode, INetLink, IProtocolContext>>();
        HashSet<string> responTypes = new HashSet<string>();
        private ProtocolMessageHandler()
        {
            Handlers.Add("loginres", ResponseHelper.LoginRes);
            Handlers.Add("memberinfores", ResponseHelper.RoomInfoRes);
            Handlers.Add("keeplive", (res, link, context) => { DanmuHelper.Send(res.ToOnlineUserCountAndHotValue(context), context); });
            Handlers.Add("online_noble_list", (res, link, context) => { DanmuHelper.Send(res.ToOnlineNobleCount(context), context); });
            Handlers.Add("chatmsg", (res, link, context) => { DanmuHelper.Send(res.ToChatMessage(context), context); });
            Handlers.Add("uenter", (res, link, context) => { DanmuHelper.Send(res.ToJoinRoomMessage(context), context); });
            Handlers.Add("dgb", (res, link, context) => { DanmuHelper.Send(res.ToSendGiftMessage(context), context); });
            Handlers.Add("bc_buy_deserve", (res, link, context) => { DanmuHelper.Send(res.ToSendDeserve(context), context); });
            Handlers.Add("anbc", (res, link, context) => { DanmuHelper.Send(res.ToNoble(context),context); });
        }

        private void Handler<T>(T message, IProtocolContext context) where T: IProtocolMessage
        {
            // The result is used without a null check, so the message must implement
            // IProtocolMessage<List<Decode>>.
            var msgs = message as IProtocolMessage<List<Decode>>;
            msgs.Data.ForEach(msg =>
            {
                var type = msg["type"];
                // Items with a null or empty type are skipped before logging.
                if (string.IsNullOrEmpty(type))
                    return;

                //打印json数据流
                context.ReportService.WriteLog(msg.ToString());
                Action<Decode, INetLink, IProtocolContext> action = null;
                // An unregistered type leaves action null, so the item is only logged.
                Handlers.TryGetValue(type, out action);
                if (action != null)
                {
                    // A failing handler is logged with its message and stack trace, and the
                    // remaining items in the list are still processed.
                    try
                    {
                        action(msg, msgs.Link, context);
                    }
                    catch (Exception e)
                    {
                        context.ReportService.WriteLog(e.Message);
                        context.ReportService.WriteLog(e.StackTrace);
                    }
                }
            }
            );
        }

        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            Handler(message, context);
        }
    }
}
