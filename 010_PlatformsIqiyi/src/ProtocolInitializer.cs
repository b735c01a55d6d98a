/*
 * Prepares a room connection. Initialize looks up the room session, including its chat id, over
 * HTTP and stores it in the context. It then builds a ProtocolPreparedEventArgs and stores that as
 * well. Finally it installs an OnConnecting callback that opens a WebSocket to the chat server.
 * When the socket opens, the stored prepared data is sent as a ProtocolPreparedMessage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;

namespace Platforms.Iqiyi
{
    class ProtocolInitializer : IProtocolInitializer
    {
        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get { return otherConfig ; }
            set { otherConfig = value; }
        }

        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            var map = new List<Gift>();
            return map;
        }


        /// <summary>
        /// Delegates to DanmuHelper and passes the private getRoomGiftList as the callback.
        /// </summary>
        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return Calabash.Platform.Utility.DanmuHelper.GetRoomGiftList(descriptor, this.getRoomGiftList, roomId);
        }


        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            // This lookup runs on the caller's thread before any task starts, so an HTTP failure
            // is thrown from Initialize itself rather than through the returned task.
            var roomInfo = RoomHelper.GetRoomSession(roomId);
            context.Set<RoomSession>(roomInfo);

            // InitReadyData must run after the RoomSession is set because it reads the session
            // back from the context, and it makes a second HTTP call to load the gift list.
            var data = InitReadyData(context);
            context.Set(data);

            // The task only assigns the callback; the socket itself is created later, each time
            // the link raises OnConnecting.
            return Task.Factory.StartNew(() =>
            {
                context.ProtocolLink.OnConnecting = (args) =>
                {
                    WebScoketServerEndpoint endpoint = new WebScoketServerEndpoint();
                    // The r parameter carries the session's chat id, which is empty if the lookup
                    // returned no data. The ak parameter is a new GUID with its dashes removed, 32
                    // hex characters, on every connect.
                    endpoint.Uri = "ws://livechat-ws.iqiyi.com/ws?v=1&p=30&n=5&r=" + roomInfo.chatId + "&at=3&ak=" + Guid.NewGuid().ToString().Replace("-", "");
                    var link = context.NetLinkFactory.CreateWebSocketLink("default", endpoint, context);
                    link.OnOpen += (s, e) =>
                    {
                        var evt = new ProtocolPreparedMessage { Message = context.Get<ProtocolPreparedEventArgs>() };
                        context.EventMessageService.SendMessage(evt);
                    };
                    context.ProtocolLink.AddNetLink(link);
                };
            });
        }

        private ProtocolPreparedEventArgs InitReadyData(IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            var args = new ProtocolPreparedEventArgs();
            args.AnchorInfo = new Anchor { Name = "", NickName = "", Properties = new List<String>(), Id = session.roomId };
            args.DanmuConfigure = new DanmuConfigure
            {
                Template = context.Descriptor.Template,
                FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                ActionMap = context.Descriptor.ActionMap
            };
            args.Faces = context.Descriptor.FaceList;
            args.Gifts = session.GetGiftList();
            args.RoomInfo = new Calabash.Platform.Model.Room { Properties = new List<string>(), Id = session.roomId, Name = "", Title = "" };
            args.Grades = context.Descriptor.GradeList;
            args.Titles = context.Descriptor.Titles;
            return args;
        }

        IDictionary<string, string> otherConfig = null;
    }
}
