/*
 * Prepares a room connection by scraping the room's web page. It fetches the HTML, finds the
 * script that sets window.anchor, and runs it in a JavaScript engine to get the anchor as JSON;
 * the response cookies are kept alongside. InitializeHandler stores both in the RoomSession held
 * by the context. The interface Initialize runs this on a background task, then installs a query
 * action that scrapes the page again and reports it, and a connecting callback that opens a
 * WebSocket link to a random endpoint. The gift-list path builds a standalone session from the
 * same scrape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using HtmlAgilityPack;
using Platforms.Yizhibo.Model;
using Gift = Calabash.Platform.Model.Gift;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Platforms.Yizhibo.Old
{
    class ProtocolInitializer : IProtocolInitializer
    {

        /// <summary>
        /// 初始化Handler
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="context"></param>
        public void InitializeHandler(string roomId, IProtocolContext context)
        {
            // The scrape result supplies the anchor JSON and cookies that are copied into the
            // session below.
            var info = LoadDataFromWeb(roomId);
            var anchor = info != null ? info.anchor : null;

            // An existing session in the context is reused, so state already stored on it is kept;
            // a new one is created and registered only when none exists.
            var session = context.Get<RoomSession>();
            if (session == null)
            {
                session = new RoomSession();
                context.Set<RoomSession>(session);
            }
            session.roomId = roomId;
            session.anchorInfo = info.anchor;
            session.cookies = info.cookies;
        }

        /// <summary>
         /// 获取抓取页面
         /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        private WebInfo LoadDataFromWeb(string roomId)
        {
            var bodyUrl = string.Format(@"http://www.yizhibo.com/l/{0}.html", roomId);

            // A fresh container is attached to the request so that cookies set by the page appear
            // in response.Cookies, which are copied out before the response is closed.
            CookieContainer requestCookies = new CookieContainer();
            HttpWebRequest bodyRequest = (HttpWebRequest)WebRequest.Create(bodyUrl);
            bodyRequest.Headers.Add("UserAgent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko)  Safari/537.36");
            bodyRequest.CookieContainer = requestCookies;
            HttpWebResponse response = (HttpWebResponse)bodyRequest.GetResponse();
            StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            var html = reader.ReadToEnd();
            List<Cookie> responseCookies = new List<Cookie>();

            foreach (Cookie item in response.Cookies)
            {
                responseCookies.Add(item);
            }
            response.Close();

            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            //主播信息
            var anchorStr = doc.DocumentNode.SelectNodes("//script")
                .Select(p => p.InnerHtml).Where(p => !string.IsNullOrEmpty(p) && p.Contains("window.anchor")).FirstOrDefault();

            StringBuilder jsBuilder = new StringBuilder();
            jsBuilder.Append(anchorStr);



            // A random GUID in "N" form gives 32 hex characters, so the name cannot clash with
            // functions in CommonFunction; the "F" prefix keeps the identifier from starting with
            // a digit.
            var funcName = "F" + Guid.NewGuid().ToString("N");
            // The wrapper declares a local window object, so the page script's assignment to
            // window.anchor lands there. The function then returns that value, passed through
            // jsonify, as a string.
            var runJs = JavascriptHelper.CommonFunction + string.Format(@" function {0}()
							   {{ 
									var window={{}};
									{1}
									var result=window.anchor;
									return jsonify(result);
								}};", funcName, jsBuilder.ToString());

            JObject jObject = null;
            // The engine is created per scrape and disposed right after the call; the returned
            // JSON string is parsed into a JObject.
            using (var engine = Calabash.JavascriptEngine.JavascriptEngineHelper.Create())
            {
                var dataStr = engine.CallFunction<string>(runJs, funcName);
                jObject = JsonConvert.DeserializeObject<JObject>(dataStr);
            }

            var info = new WebInfo()
            {
                anchor = jObject,
                cookies = responseCookies.ToDictionary(p => p.Name, p => p.Value),
            };

            return info;
        }

        /// <summary>
        /// 异步初始化
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private Task Initialize(string roomId, IProtocolContext context)
        {
            // Runs the blocking web request and script evaluation on a thread-pool task, so
            // Initialize returns a task at once.
            return Task.Factory.StartNew(() => InitializeHandler(roomId, context));
        }

        #region IProtocolInitializer 成员
        IDictionary<string, string> otherConfig = null;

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

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            // The continuation runs after the scrape. A fault is rethrown, so the returned task
            // faults and neither the query action nor the connecting callback is installed.
            return this.Initialize(roomId, context).ContinueWith(t =>
            {
                if (t.IsFaulted)
                    throw t.Exception;

                // Each run of the query action scrapes the page again and sends the anchor
                // converted by ToQueryFromWeb, but only when the scrape produced an anchor.
                context.QueryTask.Action = () =>
                  {
                      var info = LoadDataFromWeb(roomId);
                      if (info != null && info.anchor != null)
                      {
                          DanmuHelper.Send(info.anchor.ToQueryFromWeb(), context);
                      }
                  };

                // Every connecting event creates and adds a new WebSocket link named "default" to
                // a randomly chosen WebSocket endpoint from the descriptor.
                context.ProtocolLink.OnConnecting = (e) =>
                {
                    //获取端点列表，地址随机选择1个
                    var endpoint = context.Descriptor.EndpointList.OfType<WebScoketServerEndpoint>().Random();
                    //设置Link和心跳设置
                    var link = e.ProtocolContext.NetLinkFactory
                         .CreateWebSocketLink("default", endpoint, context,
                         new NetLinkHeartbeat(25, (l, c) => l.SendRequest("2")));

                    context.ProtocolLink.AddNetLink(link);
                };
            });
        }

        /// <summary>
        /// 获取礼物列表
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private List<Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            //这里推荐的方式是先获取房间信息，并设置context
            var info = LoadDataFromWeb(id);
            var anchor = info != null ? info.anchor : null;

            // This session is never stored in a context; it only carries the room id, anchor and
            // cookies that GetGiftList reads.
            var session = new RoomSession()
            {
                roomId = id,
                anchorInfo = info.anchor,
                cookies = info.cookies,
            };
            return session.GetGiftList();
        }

        /// <summary>
        /// 获取房间礼物列表
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            // Passes the private loader as a delegate, together with the descriptor and room id,
            // to the shared helper.
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }
        #endregion

        /// <summary>
        /// WebInfo数据结构
        /// </summary>
        class WebInfo
        {
            /// <summary>
            /// Anchor JSON as produced by the page script; it is null if the engine returned JSON
            /// null.
            /// </summary>
            internal JObject anchor;
            /// <summary>
            /// Cookie name-to-value pairs from the page response.
            /// </summary>
            internal Dictionary<string, string> cookies;
        }
    }
}
