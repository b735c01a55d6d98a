/*
 * Prepares a room connection. It loads the room page data and fills the shared RoomSession with
 * the room id, anchor data, cookies, scid, anchor member id and a token, then wires up the
 * periodic room query and the websocket connection. Initialize runs the loading on a background
 * task and registers the query action and the OnConnecting callback only in its continuation, so
 * both see a filled session. Gift lists are loaded separately through a session that is never
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calabash.Platform.Utility;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Platforms.Yizhibo.Model;
using Calabash.Platform.Model;
using Gift = Calabash.Platform.Model.Gift;

namespace Platforms.Yizhibo
{
    /// <summary>
    /// Holds the page data returned by WebRequestHelper.LoadDataFromWeb: the anchor JSON and the
    /// cookies the page set.
    /// </summary>
    class HtmlResultInfo
    {
        internal Newtonsoft.Json.Linq.JObject anchor;
        internal Dictionary<string, string> cookies;
    }

    class ProtocolInitializer : IProtocolInitializer
    {
        private IDictionary<string, string> otherConfig = null;
        IDictionary<string, string> IProtocolInitializer.OtherConfig
        {
            get
            {
                return otherConfig;
            }
            set
            {
                otherConfig = value;
            }
        }

        public void InitializeHandler(string roomId, IProtocolContext context)
        {

            var htmlData = WebRequestHelper.LoadDataFromWeb(roomId);
            var anchor = htmlData != null ? htmlData.anchor : null;
            var session = context.Get<RoomSession>();
            if(session == null)
            {
                session = new RoomSession();
                context.Set<RoomSession>(session);
            }

            session.roomId = roomId;
            session.anchorInfo = htmlData.anchor;
            session.cookies = htmlData.cookies;
            session.scid = htmlData.anchor["scid"].Value<string>();

            session.anchorMemberId = htmlData.anchor["memberid"].Value<string>();

            // GetToken fills session.token, which FirstPacket later reads for imToken. A result of
            // 14001 in that reply aborts initialization with an exception saying the broadcast has
            // ended.
            WebRequestHelper.GetToken(session);

            if (session.token["result"].Value<int>() == 14001)
            {
                throw new Exception("直播已经结束");
            }

        }

        private Task Initialize(string roomId, IProtocolContext context)
        {
            return Task.Factory.StartNew(() => InitializeHandler(roomId, context));
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return Initialize(roomId, context).ContinueWith(t =>
            {
                // A fault during loading is rethrown, so the returned task faults too and neither
                // the query action nor the connection callback is installed.
                if (t.IsFaulted) throw t.Exception;

                // Each run reloads the room page and sends the anchor data as a query message. Any
                // failure is caught inside the action and not thrown out.
                context.QueryTask.Action = () => 
                {
                    try
                    {
                        var htmlData = WebRequestHelper.LoadDataFromWeb(roomId);;
                        if (htmlData != null && htmlData.anchor != null)
                        {
                            DanmuHelper.Send(htmlData.anchor.ToQueryFromWeb(), context);
                        }
                     }
                    catch { }
                };




                var session = context.Get<RoomSession>();
                
                context.ProtocolLink.OnConnecting = e =>
                {
                    var server = new WebScoketServerEndpoint { Uri = "ws://ws.yizhibo.com/websocket" };
                    // The heartbeat sends an empty request at interval 25. Every page cookie, plus
                    // yxa_did taken from session.did, is set on the link before it opens.
                    var link = e.ProtocolContext.NetLinkFactory.CreateWebSocketLink("default", server, context, 
                        new NetLinkHeartbeat(25, (l, c) => NetLinkHelper.SendRequest(l, "")));

                    foreach (var p in session.cookies)
                    {
                        link.SetCookie(p.Key, p.Value);
                    }
                    link.SetCookie("yxa_did", session.did);

                    link.Origin = "http://www.yizhibo.com";
                    // The first packet is built only when the socket opens, so it uses the session
                    // values current at that moment.
                    link.OnOpen += (s, arg) =>
                    {
                        var fp = ProtocolHelper.FirstPacket(context);
                        var data = Newtonsoft.Json.JsonConvert.SerializeObject(fp);
                        NetLinkHelper.SendRequest(link, data);
                    };

                    context.ProtocolLink.AddNetLink(link);

                };
            });
        }

        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id){

            var htmlData = WebRequestHelper.LoadDataFromWeb(id);
            var anchor = htmlData != null ? htmlData.anchor : null;

            // This session is never stored in the context; it exists only so that GetGiftList can
            // read this room's anchor data and cookies.
            var session = new RoomSession
            {
                roomId = id,
                anchorInfo = htmlData.anchor,
                cookies = htmlData.cookies
            };

            var list = session.GetGiftList();

            return list;
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            // DanmuHelper.GetRoomGiftList receives getRoomGiftList as the loader delegate, along
            // with the descriptor and the room id.
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }
    }
}
