/*
 * Prepares a room for live chat and tells the protocol link how to connect. Initialize runs
 * GetRoomSession on a background task. That method scrapes the room's mobile page for the
 * websocket address and fetches room, viewer, gift, firepower, expression and medal data over
 * HTTP. After validation, lookup maps are built and the RoomSession is stored in the context. A
 * continuation then installs an OnConnecting callback that opens the websocket with a keep-alive
 * heartbeat and sends the login request once it opens. Gift lists requested apart from
 * initialization go through WebRequestHelper instead.
 */
using Calabash.JavascriptEngine;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Zhanqi.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Platforms.Zhanqi.WebScoket
{
    class ProtocolInitializer : IProtocolInitializer
    {
        IDictionary<string, string> otherConfig = null;
        IDictionary<string, string> IProtocolInitializer.OtherConfig { get { return otherConfig; } set { otherConfig = value; } }

        /// <summary>
        /// Returns the seconds between the given time (or DateTime.Now) and 1970-01-01 converted to
        /// local time, truncated to int. It is appended as the _t or _v query value.
        /// </summary>
        internal static int CustomTicket(DateTime? param = null)
        {
            DateTime d = param != null ? param.Value : DateTime.Now;
            int ticket = 0;
            DateTime dt = new DateTime(1970, 1, 1);
            dt = TimeZone.CurrentTimeZone.ToLocalTime(dt);
            ticket = (int)(d - dt).TotalSeconds;
            return ticket;
        }

        /// <summary>
        /// Runs synchronously; each HTTP call blocks on .Result, so it is meant for the background
        /// task started by Initialize.
        /// </summary>
        private RoomSession GetRoomSession(string roomId)
        {
            RoomSession roomSession = new RoomSession();

            string url = string.Format("https://m.zhanqi.tv/{0}", roomId);
            using (HttpClient httpClient = new HttpClient())
            {
                string html = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;

                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                doc.LoadHtml(html);

                // Collects the text of every non-empty script element on the page.
                IEnumerable<string> scriptContents = doc.DocumentNode.SelectNodes("//script").Where(p => !string.IsNullOrEmpty(p.InnerHtml)).Select(p => p.InnerHtml);
                StringBuilder sb = new StringBuilder();
                // Only the first script that assigns window.oPageConfig.sWSServerUrl is kept; if
                // none matches, an empty body is used.
                string webScoketScriptContent = scriptContents.FirstOrDefault(p => p.Contains("window.oPageConfig.sWSServerUrl"));
                sb.Append(webScoketScriptContent);
                // A fresh GUID-based name keeps the generated function from clashing with other
                // script names in the engine.
                string funcName = "F" + Guid.NewGuid().ToString("N");
                // The page script runs inside a function with its own local window object, so its
                // assignments land there and are returned as JSON. Doubled braces are
                // string.Format escapes.
                string strFunctionTemplate = string.Format(@" function {0}()
							   {{ 
								var window={{}};
								{1}
								var result=window;
								var jsonify = function(obj){{
								var seen = [];
								var json = JSON.stringify(obj, function(key, value){{
								if (typeof value === 'object') {{
								if ( !seen.indexOf(value) ) {{
								return '__cycle__' + (typeof value) + '[' + key + ']'; 
								}}
								seen.push(value);
								}}
								return value;}}, 4);
								return json;}};
								return jsonify(result);}};", funcName, sb.ToString());
                using (ICalabashScriptEngine engine = JavascriptEngineHelper.Create())
                {
                    string jsonResult = engine.CallFunction<string>(strFunctionTemplate, funcName);
                    // Reads oPageConfig.sWSServerUrl from the returned JSON; it throws if either
                    // key is absent.
                    roomSession.WebSocketUrl = JsonConvert.DeserializeObject<JObject>(jsonResult).GetValue("oPageConfig").Value<JObject>().GetValue("sWSServerUrl").Value<string>();
                }

                url = string.Format("https://m.zhanqi.tv/api/static/v2.1/room/domain/{0}.json", roomId);
                // Request returns null when the API code is not 0, and the as cast also gives null
                // for a non-object, so RoomInfo can be null here.
                roomSession.RoomInfo = Request(url) as JObject;
                // Viewer, gift and firepower data depend on RoomInfo's uid and id, so they are
                // fetched only when RoomInfo exists; otherwise they stay unset and Initialize
                // fails.
                if (roomSession.RoomInfo != null)
                {
                    string uid = roomSession.RoomInfo.GetValue("uid").Value<string>();
                    url = string.Format("https://m.zhanqi.tv/api/public/room.viewer?uid={0}&_t={1}", uid, CustomTicket(null));
                    roomSession.RoomViewer = Request(url) as JObject;

                    url = string.Format("https://www.zhanqi.tv/api/static/v2.1/gifts/{0}.json?_v={1}", roomSession.RoomInfo.GetValue("id").Value<string>(), CustomTicket(null));
                    roomSession.Gifts = Request(url) as JArray;

                    url = string.Format("https://www.zhanqi.tv/api/actives/bullet/firepower?uid={0}&_v=25076567", uid, CustomTicket(null));
                    roomSession.Power = Request(url).Value<int>();
                }

                url = string.Format("https://www.zhanqi.tv/api/static/v2.1/expression/lists?_v={0}", CustomTicket(null));
                roomSession.Expression = Request(url) as JObject;

                url = string.Format("https://img2.zhanqi.tv/uploads/active/am.json?_v={0}", CustomTicket(null));
                // The medal file is parsed directly rather than through Request, so no code/data
                // envelope is expected.
                roomSession.Medal = JsonConvert.DeserializeObject<JObject>(httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result);
            }
            return roomSession;
        }
        /// <summary>
        /// Unwraps the API envelope and returns its data member only when code is 0, otherwise
        /// null. A missing code or invalid JSON throws.
        /// </summary>
        private JToken Request(string url)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                JToken data = null;
                string strResult = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;

                JObject jsonResult = JsonConvert.DeserializeObject<JObject>(strResult);
                if (jsonResult.GetValue("code").Value<int>() == 0)
                {
                    data = jsonResult.GetValue("data");
                }
                return data;
            }
        }

        /// <summary>
        /// Builds the gift list from room info fetched through WebRequestHelper, independent of any
        /// RoomSession.
        /// </summary>
        List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            WebRequestHelper.WebItemResult webResult = WebRequestHelper.GetWebResult(id);
            string url = string.Empty;

            JObject roomInfo = webResult.roomInfo;
            string uid = roomInfo.GetValue("uid").Value<string>();
            url = string.Format("https://www.zhanqi.tv/api/static/v2.1/gifts/{0}.json?_v={1}", roomInfo.GetValue("id").Value<string>(), WebRequestHelper.CustomTicket(null));
            JArray Gifts = WebRequestHelper.Request(url, null) as JArray;
            return ZhanqiDanmuHelper.ToGifts(Gifts);
        }

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }
        /// <summary>
        /// The returned task faults if any fetch or mapping step throws, or if required session
        /// data is missing.
        /// </summary>
        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return Task.Factory.StartNew(() =>
                {
                    RoomSession roomSession = GetRoomSession(roomId);
                    // ToDictionary throws on duplicate levels, so each grade level must be unique;
                    // the same holds for the gift ids and title levels below.
                    roomSession.UserGradeMap = context.Descriptor.GradeList.ToDictionary(p => p.Level, p => p);
                    // Gifts only null-checked; Power is not checked here.
                    if (roomSession.RoomInfo == null
                        || roomSession.RoomViewer == null
                        || roomSession.Gifts == null
                        || roomSession.Expression == null
                        || roomSession.Medal == null)
                    {
                        throw new Exception("房间初始化失败");
                    }

                    List<Gift> gifts = ZhanqiDanmuHelper.ToGifts(roomSession.Gifts);
                    List<UserTitle> amsTitleMap = ZhanqiDanmuHelper.ToUserTitles(roomSession);

                    roomSession.GiftMap = gifts.ToDictionary(p => p.Id, p => p);
                    roomSession.FansTitle = roomSession.RoomInfo.GetValue("fansTitle").Value<string>();
                    roomSession.AmsTitleMap = amsTitleMap.ToDictionary(p => p.Level, p => p);
                    // Each fans grade becomes a title made of the room's fans title plus the
                    // level, so a fans title "X" at level 5 gives "X5".
                    roomSession.FansGradeMap = ZhanqiDanmuHelper.FansGrade.ToDictionary(p => p.Key, p => new UserTitle
                    {
                        Level = p.Value.Level,
                        Title = roomSession.FansTitle + p.Value.Level,
                        Images = p.Value.Images,
                        TitleType = p.Value.TitleType,
                    });
                    // Stored last, so later readers such as Loginresp and OnConnecting see a fully
                    // built session.
                    context.Set(roomSession);
                }).ContinueWith(t =>
                    {
                        // Rethrowing the AggregateException makes the task returned by Initialize
                        // fault, and OnConnecting is never installed.
                        if (t.IsFaulted) throw t.Exception;
                        if (t.IsCompleted)
                        {
                            // Runs on each connect, reading the websocket address from the session
                            // stored in the context at that time.
                            context.ProtocolLink.OnConnecting = new Action<ProtocolLinkConnectingEventArgs>(args =>
                            {
                                WebScoketServerEndpoint se = new WebScoketServerEndpoint
                                {
                                    Uri = context.Get<RoomSession>().WebSocketUrl,
                                };

                                // The heartbeat sends the framed keep-alive JSON; 30 is passed
                                // straight to NetLinkHeartbeat.
                                IWebSocketLink link = context.NetLinkFactory.CreateWebSocketLink("default", se, context,
                                    new NetLinkHeartbeat(30, (l, c) => l.SendRequest(ProtocolHelper.keepAlive(context).ToSocketPacket(), 0)));
                                // Login is sent only after the socket opens, because sending
                                // earlier would have no open connection to carry it.
                                link.OnOpen += (s, e) => link.SendRequest(ProtocolHelper.Loginresp(context).ToSocketPacket(), 0);
                                context.ProtocolLink.AddNetLink(link);
                            });
                        }
                    });
        }
    }
}
