/*
 * Dispatches decoded SocketMessages by payload type and builds the outgoing heartbeat frame. An
 * enter-room acknowledgement publishes the prepared room data, plus an auth-success message when
 * AuthService stored a user. Feed pushes are split into chat messages, gift messages and a
 * property update carrying the viewer and like counts. SendHeartBeat is called by the link
 * heartbeat that ProtocolInitializer sets up.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Kuaishou.KuaishouMessage;
using System;

namespace Platforms.Kuaishou
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            // The message must wrap a SocketMessage, as ProtocolMessageConvertor produces;
            // otherwise msg is null.
            var msg = message as IProtocolMessage<SocketMessage>;

            Console.WriteLine(msg.Data.PayloadType);
            // Payload types not matched below are ignored.
            if (msg.Data.PayloadType == PayloadType.SC_ENTER_ROOM_ACK)
            {
                this.OnLinkOpend(context, message.Link);

            }
            else if (msg.Data.PayloadType == PayloadType.SC_FEED_PUSH)
            {
                this.SC_FEED_PUSHHandler(msg.Data.Payload, context, message.Link);
            }
            else if (msg.Data.PayloadType == PayloadType.SC_LIVE_WATCHING_LIST)
            {
                this.SC_LIVE_WATCHING_LISTHandler(msg.Data.Payload, context, message.Link);
            }
        }
        private void OnLinkOpend(IProtocolContext context, INetLink link)
        {
            // This reads the args stored by ProtocolInitializer, so that step must finish before
            // the acknowledgement arrives.
            var message = new ProtocolPreparedMessage { Message = context.Get<ProtocolPreparedEventArgs>() };
            context.EventMessageService.SendMessage(message);
            var user=context.Get<User>();
            if (user!=null)
            {
                context.EventMessageService.SendMessage(new AuthSuccessedMessage { Message = user });
            }
        }
        internal void SendHeartBeat(IProtocolContext context, INetLink link)
        {
            Console.WriteLine("心跳");
            // Heartbeat frames are sent uncompressed and carry the current Unix time in
            // milliseconds.
            KuaishouMessage.CSWebHeartbeat tcpPing =new CSWebHeartbeat { Timestamp = getTime() };
            KuaishouMessage.SocketMessage socketMessage =new  KuaishouMessage.SocketMessage
            {
                CompressionType = KuaishouMessage.CompressionType.NONE,
                PayloadType = KuaishouMessage.PayloadType.CS_HEARTBEAT,
                Payload = KuaishouMessage.CSWebHeartbeat.SerializeToBytes(tcpPing)
            };
            link.Send(new ByteArrayLinkData { Data = KuaishouMessage.SocketMessage.SerializeToBytes(socketMessage) });

        }

        private ulong getTime()
        {
            // Gives whole milliseconds since the Unix epoch. For example, 1.5 seconds past the
            // epoch gives 1500.
            return (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        private void SC_FEED_PUSHHandler(byte[] data, IProtocolContext context, INetLink link)
        {
            var feedPush =SCWebFeedPush.Deserialize(data);
            if (feedPush != null)
            {
                // Only comments with the normal show type become chat messages, and other show
                // types are dropped.
                feedPush.CommentFeeds.ForEach(x =>
                {
                    if (x.ShowType == WebCommentFeedShowType.FEED_SHOW_NORMAL)
                    {
                        Calabash.Platform.Utility.DanmuHelper.Send(x.ToChatMessage(context), context);
                    }
                });
                feedPush.GiftFeeds.ForEach(x => Calabash.Platform.Utility.DanmuHelper.Send(x.ToSendGiftMessage(context), context));
                // Each push also refreshes the room's viewer count and the anchor's like count
                // from the feed's display values, under the keys declared in ConfigureService.
                var ppv = new PropertyValueList();
                ppv.Add(new PropertyValue { Owner = PropertyOwner.Room, Property = DanmuHelper.UserCount, Value = feedPush.DisplayWatchingCount });
                ppv.Add(new PropertyValue { Owner = PropertyOwner.Anchor, Property = DanmuHelper.ThumbUp, Value = feedPush.DisplayLikeCount });
                Calabash.Platform.Utility.DanmuHelper.Send(ppv, context);
            }
        }

        private void SC_LIVE_WATCHING_LISTHandler(byte[] data, IProtocolContext context, INetLink link)
        {
            SCWebLiveWatchingUsers users = SCWebLiveWatchingUsers.Deserialize(data);
        }
    }
}
