/*
 * Dispatches parsed packets to actions keyed by message type. Each packet in an incoming message
 * is converted to a typed object, and the action registered for that exact runtime type runs.
 * Token, TCP access and room entry responses go to ResponseHelper. The other four actions turn a
 * response into danmu, online count, follower total or income and send it through the context.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Quarevio.Proto2;
using Platforms.Quarevio.Helper;
using Calabash.Platform.Utility;
using Platforms.Quarevio.Model;
using Calabash.Platform.Model;

namespace Platforms.Quarevio
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Keyed by exact runtime type, so a subclass of a registered type finds no handler.
        /// </summary>
        Dictionary<Type, Action<object, IProtocolContext, INetLink>> handlers = new Dictionary<Type, Action<object, IProtocolContext, INetLink>>();
        private ProtocolMessageHandler()
        {

            AddHandler<GetTokenRsp>(ResponseHelper.OnGetTokenRsp);
            AddHandler<TCPAccessRsp>(ResponseHelper.OnTCPAccessRsp);
            AddHandler<EnterRoomRsp>(ResponseHelper.OnEnterRoomRsp);

            AddHandler<SendBroadcastPkg>((rsp, context, link) =>
            {
                // One broadcast may produce several danmu; each one is sent in order.
                Helper.DanmuHelper.ToDanmu(rsp, context).ForEach(p => Calabash.Platform.Utility.DanmuHelper.Send(p, context));
            });

            AddHandler<GetUserNumRsp>((rsp, context, link) =>
            {
                Calabash.Platform.Utility.DanmuHelper.Send(Helper.DanmuHelper.ToOnlineCount(rsp), context);
            });


            AddHandler<SubscribeAnchorSumRsp>(new Action<SubscribeAnchorSumRsp, IProtocolContext, INetLink>((rsp, context, link) =>
            {
                Calabash.Platform.Utility.DanmuHelper.Send(Helper.DanmuHelper.ToAnchorFansNum(rsp), context);
            }));


            AddHandler<GetArtistIncomeRsp>(new Action<GetArtistIncomeRsp, IProtocolContext, INetLink>((rsp, context, link) =>
            {
                Calabash.Platform.Utility.DanmuHelper.Send(Helper.DanmuHelper.ToGiftScore(rsp), context);
            }));


        }


        /// <summary>
        /// Packets that convert to null or have no handler are dropped silently. A handler's
        /// exception is logged with its stack trace, and the remaining packets are still processed.
        /// </summary>
        private void Handler<T>(T message, IProtocolContext context)
            where T : IProtocolMessage
        {
            (message as IProtocolMessage<List<Packet>>).Data.ForEach(packet =>
                {
                    object msg = MessageConverHelper.ToMessage(packet, context);
                    if (msg != null)
                    {
                        Type msgType = msg.GetType();

                        Action<object, IProtocolContext, INetLink> sh = null;

                        handlers.TryGetValue(msgType, out sh);

                        if (sh != null)
                        {
                            try
                            {
                                sh.Invoke(msg, context, message.Link);
                            }
                            catch (Exception ex)
                            {
                                context.ReportService.WriteLog(ex.Message);
                                context.ReportService.WriteLog(ex.StackTrace);
                            }
                        }
                    }
                });


        }

        /// <summary>
        /// Interface entry point; forwards to the private generic dispatcher.
        /// </summary>
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            Handler(message, context);
        }

        /// <summary>
        /// Wraps the typed action in one that takes an object and casts it with as, so a mismatched
        /// object arrives as null. Registering the same type twice keeps the later action.
        /// </summary>
        private void AddHandler<T>(Action<T, IProtocolContext, INetLink> handler) where T : class
        {
            Type reqType = typeof(T);

            Action<object, IProtocolContext, INetLink> h = (msg, context, link) =>
            {
                handler(msg as T, context, link);
            };

            if (!handlers.ContainsKey(reqType))
            {
                handlers.Add(reqType, h);
            }
            else
            {
                handlers[reqType] = h;
            }
        }
    }
}
