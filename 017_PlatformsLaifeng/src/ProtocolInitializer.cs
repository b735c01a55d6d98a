/*
 * Loads a live room's startup data and stores it on the protocol context, then prepares sending
 * and connecting. The room page is fetched, and JSON embedded in a textarea with id DATA_ROOM_INIT
 * is reshaped into sections. A separate gift request is merged in, the cookies are saved, and the
 * dispatcher is asked for a websocket host. The result is published as LaifengData, Room, Anchor
 * and DanmuConfigure objects. Once that finishes, a chat-sending handler and a connecting callback
 * are registered. SetAuth validates cookies through GetUser, and its stored link cookies replace
 * the page's own cookies only if it ran before Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using System.Net;
using System.IO;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Calabash.Platform.Model;

namespace Platforms.Laifeng
{
    class ProtocolInitializer :
        IProtocolInitializer,
        IAuthService
    {
        /// <summary>
        /// Backed by the private otherConfig field, which starts as null; the getter and setter
        /// pass the dictionary through unchanged.
        /// </summary>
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
        /// Runs on a worker thread via Initialize. A fresh CookieContainer is attached so that
        /// response.Cookies is filled with the cookies the room page sets.
        /// </summary>
        void LoadDataFromWeb(string roomId, IProtocolContext context)
        {
            var url = string.Format("http://v.laifeng.com/{0}", roomId);
            var cookieconatainer = new CookieContainer();
            
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookieconatainer;
            var response = (HttpWebResponse)request.GetResponse();
            
            var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            var innerText = sr.ReadToEnd();
            var pageCookies = new Dictionary<string, string>();
            foreach (Cookie cookie in response.Cookies)
                pageCookies.Add(cookie.Name, cookie.Value);
            response.Close();
            // A LaifengData already on the context with at least one link cookie, normally left by
            // SetAuth, wins over the page cookies; otherwise the page cookies are used.
            var instore=context.Get<LaifengData>();
            if (instore!=null&&instore.LinkCookies!=null&&instore.LinkCookies.Count()>0)
            pageCookies=instore.LinkCookies;
            SetContextData(roomId,innerText,pageCookies, context);
        }

        /// <summary>
        /// Every GetValue(...).Value&lt;T&gt;() call requires its key to be present in the embedded
        /// JSON. Some fields are fixed defaults rather than page data, such as userCount 0,
        /// userName "" and isFrozen false.
        /// </summary>
        JObject ParseHtml(string roomId, string html)
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            // Takes the first textarea that has non-empty inner HTML and the id DATA_ROOM_INIT.
            // Its inner HTML is parsed as the room's JSON.
            var initDataNode = doc.DocumentNode.SelectNodes("//textarea")
                .Where(p => !string.IsNullOrEmpty(p.InnerHtml))
                .Where(p => p.Id == "DATA_ROOM_INIT").FirstOrDefault();
            var initData = JsonConvert.DeserializeObject<JObject>(initDataNode.InnerHtml);
            var data = new JObject();
            //baseInfo
            JObject baseInfo = new JObject();
            baseInfo.Add("version", initData.GetValue("version").Value<string>());
            baseInfo.Add("host", "//dispatcher.notify.laifeng.com");
            baseInfo.Add("roomId", initData.GetValue("roomId").Value<string>());
            // The serialId output field is filled from the source key screenId.
            baseInfo.Add("serialId", initData.GetValue("screenId").Value<string>());
            baseInfo.Add("userCount", 0);
            baseInfo.Add("isShowing", initData.GetValue("isShowing").Value<string>());
            baseInfo.Add("payUrl", "//zhifu.laifeng.com");
            baseInfo.Add("isLarge", initData.GetValue("isLarge").Value<string>());
            data.Add("baseInfo", baseInfo);
            JObject userInfo = new JObject();
            userInfo.Add("isSuperManager", false);
            userInfo.Add("userLevel", 0);
            userInfo.Add("userId", initData.GetValue("userId").Value<string>());
            userInfo.Add("userName", "");//userName
            userInfo.Add("ei", 0);
            userInfo.Add("faceUrl", "");
            userInfo.Add("isRecharge", 0);
            userInfo.Add("differCoin", 0);
            userInfo.Add("isLogin", initData.GetValue("isLogin").Value<bool>());
            data.Add("userInfo", userInfo);
            //anchorInfo
            JObject anchorInfo = new JObject();
            anchorInfo.Add("anchorId", initData.GetValue("anchorId").Value<string>());
            anchorInfo.Add("isFrozen", false);
            anchorInfo.Add("isGold", initData.GetValue("isGold").Value<bool>());
            anchorInfo.Add("anchorName", initData.GetValue("anchorName").Value<string>());
            anchorInfo.Add("anchorFaceUrl", initData.GetValue("anchorFaceUrl").Value<string>());
            // anchorSign comes from topNotify, and gender is read as an int from anchorGender,
            // while the output's own anchorGender is a fixed "0" string.
            anchorInfo.Add("anchorSign", initData.GetValue("topNotify").Value<string>());
            anchorInfo.Add("gender", initData.GetValue("anchorGender").Value<int>());
            anchorInfo.Add("saveReplay", initData.GetValue("saveReplay").Value<string>());
            anchorInfo.Add("coverUrl", initData.GetValue("coverUrl").Value<string>());
            anchorInfo.Add("anchorGender", "0");
            anchorInfo.Add("anchorLevel", initData.GetValue("anchorLevel").Value<int>());
            anchorInfo.Add("medal", new JArray());
            anchorInfo.Add("charm", 0);
            anchorInfo.Add("fansNum", 0);
            anchorInfo.Add("dataCps", initData.GetValue("dataCps"));

            data.Add("anchorInfo", anchorInfo);
            data.Add("osNoticeList", initData.GetValue("noticeList"));
            //gift
            var roomData = Request(string.Format("http://v.laifeng.com/room/{0}/gift/get?_={1}", roomId, LaifenDanmu.ToTimeSpan(DateTime.Now))).Result;
            var gift = roomData.GetValue("response").Value<JObject>().GetValue("data").Value<JObject>();
            data.Add("", gift.GetValue(""));
            data.Add("gift", gift.GetValue("giftMap"));
            data.Add("showList", gift.GetValue("showList"));
            data.Add("medal", gift.GetValue("medalMap"));
            data.Add("expressions", gift.GetValue("expressions"));
            data.Add("enterEffect", gift.GetValue("enterEffect"));
            data.Add("patronsaint", gift.GetValue("patronsaint"));
            var config = new JObject();
            // giftArray is kept under config.giftNormal; getRoomGiftList reads the same array as
            // groups of gift ids.
            config.Add("giftNormal", gift.GetValue("giftArray"));
            data.Add("config", config);
            return data;
        }
        /// <summary>
        /// Splits on ';' and then each piece on '='. Only pieces with exactly one '=' are kept, and
        /// a later duplicate key overwrites an earlier one. For example, "a=1;b=x=y;a=3" gives {a:
        /// 3}. Only the whole string is trimmed, so "a=1; b=2" yields the key " b".
        /// </summary>
        Dictionary<string, string> ParseCookie(string cookiesText)
        {
            var cookies = new Dictionary<string, string>();
            var datas = cookiesText.Trim().Split(new[] { ';' });
            foreach (var data in datas)
            {
                var dats = data.Split(new[] { '=' });
                if (dats.Length == 2)
                {
                    var key = dats[0];
                    var value = dats[1];
                    if (!cookies.ContainsKey(key))
                        cookies.Add(key, value);
                    else cookies[key] = value;
                }
            }
            return cookies;
        }

        /// <summary>
        /// Downloads on a pool thread and parses the body as a JObject. Callers in this class block
        /// on .Result.
        /// </summary>
        Task<JObject> Request(string url)
        {

            var task = Task.Factory.StartNew(() =>
            {
                var http = new WebClient();
                var stream = http.OpenRead(url);
                var sr = new StreamReader(stream);
                var json = sr.ReadToEnd();
                var responseData = JsonConvert.DeserializeObject<JObject>(json);
                return responseData;

            });
            return task;
        }
        private void SetContextData(string roomId, string htmlText, IDictionary<string, string> cookies, IProtocolContext context)
        {
            var initData = ParseHtml(roomId, htmlText);
            // Joins the cookies into "k=v;k=v" and then re-splits the string with ParseCookie.
            // LinkCookies is therefore a separate dictionary that drops any cookie whose value
            // contains '='.
            var linkCookie = string.Join(";", cookies.Select(p => string.Format("{0}={1}", p.Key, p.Value)).ToArray());
            var anchorInfo = initData.GetValue("anchorInfo", StringComparison.OrdinalIgnoreCase).Value<JObject>();
            var baseInfo = initData.GetValue("baseInfo", StringComparison.OrdinalIgnoreCase).Value<JObject>();
            // Round-trips the expressions object through JSON as a map of arrays. SelectMany
            // flattens every category into one sequence, and OfType keeps only object entries.
            var expression_text = JsonConvert.SerializeObject(initData.GetValue("expressions", StringComparison.OrdinalIgnoreCase));
            var enterEffect = initData.GetValue("enterEffect", StringComparison.OrdinalIgnoreCase).Value<JObject>();
            var gift = initData.GetValue("gift", StringComparison.OrdinalIgnoreCase).Value<JObject>();
            var expressions = JsonConvert.DeserializeObject<Dictionary<string, JArray>>(expression_text)
                .SelectMany(p => p.Value).OfType<JObject>();
            // A new LaifengData is built only when none exists, so one created by SetAuth keeps
            // its own Cookies and LinkCookies.
            var storeData = context.Get<LaifengData>();
            if (storeData == null)
            {
                storeData = new LaifengData();
                storeData.Cookies = cookies.ToDictionary(p => p.Key, p => p.Value);
                storeData.LinkCookies = ParseCookie(linkCookie);
                context.Set(storeData);
            }

            // The dispatcher's "host" value becomes wsHost, which the OnConnecting callback later
            // puts into the websocket URL.
            var url = string.Format("http://dispatcher.notify.laifeng.com/{0}?isIgnoreDefaultPort=true&_={1}", roomId, LaifenDanmu.ToTimeSpan(DateTime.Now));

            var task = Request(url);
            storeData.wsHost = task.Result.GetValue("host").Value<string>();
            //存储原始数据
            storeData.DDS = initData;
            //json格式房间信息
            storeData.AnchorInfo = anchorInfo;//主播信息
            storeData.BaseInfo = baseInfo;//房间信息
            // Each expression object needs "tag" and "url". DisplayText strips the square
            // brackets, so "[smile]" shows as "smile", and each face gets a single static 30x30
            // image.
            storeData.Faces = expressions.Select(p => new Calabash.Platform.Model.Face()
            {
                Tag = p.GetValue("tag").Value<string>(),
                DisplayText = p.GetValue("tag").Value<string>().Replace("[", "").Replace("]", ""),
                Images = new List<Image>
                {
                     new Calabash.Platform.Model.Image
                     {
                         Type=ImageType.Static,
                         Width=30,
                         Height=30,
                         Url=p.GetValue("url").Value<string>()
                     }
                }
            }).ToList();//表情包
            storeData.EnterEffect = enterEffect;
            storeData.Gift = gift;
            // Grades are grouped by Level, and the first descriptor entry per level is kept.
            // Because of this, duplicate levels do not make ToDictionary throw.
            storeData.Grades = context.Descriptor.GradeList
                            .GroupBy(p => p.Level)
                            .ToDictionary(p => p.Key, p => p.First());
            //局域房间信息

            context.Set(new Calabash.Platform.Model.Room()
            {
                Id = baseInfo.GetValue("roomId").Value<string>(),
                Properties = new List<string>()
                {
                    LaifenDanmu.UserCount
                }
            });
            //主播信息
            context.Set(new Anchor()
            {
                Id = anchorInfo.GetValue("anchorId").Value<string>(),
                Name = anchorInfo.GetValue("anchorName").Value<string>(),
                Grade = new Calabash.Platform.Model.UserGrade()
                {
                    Level = anchorInfo.GetValue("anchorLevel").Value<int>(),
                    Text = anchorInfo.GetValue("anchorLevel").Value<string>()
                },
                NickName = anchorInfo.GetValue("anchorName").Value<string>(),
                Role = UserRole.Normal,
                Titles = new List<UserTitle>(),
                Properties = new List<string>()
                {
                   LaifenDanmu.FansNum,
                   LaifenDanmu.PopularScreen,
                   LaifenDanmu.RoomHot
                }
            });

            // Copies the action map, template and face tag prefix straight from the platform
            // descriptor.
            context.Set(new DanmuConfigure()
            {
                ActionMap = context.Descriptor.ActionMap,
                Template = context.Descriptor.Template,
                FaceTagStartWith = context.Descriptor.FaceTagStartWith
            });
        }

        /// <summary>
        /// Blocks on GetUser and returns without changes when it yields null, which covers empty
        /// cookies or a nonzero response code. Only the four named cookies become LinkCookies,
        /// which a later LoadDataFromWeb sends in place of the page cookies, while the full set
        /// goes to Cookies.
        /// </summary>
        private void SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            var user = ((IAuthService)this).GetUser(cookies).Result;
            if (user == null) return;
            var names = new[] { "premium_cps", "yktk", "mk", "imk" };
            var vcookies = cookies.Where(p => names.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
            var laifeng = context.Get<LaifengData>();
            if (laifeng == null)
            {
                laifeng = new LaifengData();
                context.Set(laifeng);
            }
            laifeng.LinkCookies = vcookies;
            laifeng.Cookies = cookies.ToDictionary(p => p.Key, p => p.Value);
            laifeng.LoginUser = user;
        }

        private IDictionary<string, string> otherConfig = null;
        /// <summary>
        /// Wraps the blocking page load in a task, so the public Initialize can chain its
        /// continuation onto it.
        /// </summary>
        Task Initialize(string roomId, IProtocolContext context)
        {
            return Task.Factory.StartNew(() => LoadDataFromWeb(roomId, context));
        }
        /// <summary>
        /// The continuation rethrows the antecedent's AggregateException, so the returned task
        /// faults when loading fails. IsCompleted is true for any finished antecedent, so a
        /// non-faulted load always reaches the setup.
        /// </summary>
        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return this.Initialize(roomId, context).ContinueWith(t =>
            {
                if (t.IsFaulted) throw t.Exception;
                if (t.IsCompleted)
                {
                    var laifengData = context.Get<LaifengData>();
                    // Registers the send handler only when none exists yet, so calling Initialize
                    // again on the same context does not send each message twice.
                    if (context.EventMessageService.GetHandler<SendDanmuMessage>().Count() == 0)
                        context.EventMessageService.OnMessage<SendDanmuMessage>(x =>
                        {
                            // Sends only on the first link, and only when SetAuth stored a login
                            // user; otherwise the message is silently ignored.
                            var link = x.Links.FirstOrDefault();
                            if (link != null && laifengData.LoginUser != null)
                            {
                                var userId = laifengData.LoginUser.Id;
                                var data = new Dictionary<string, object>()
                                {
                                    {"name","Chat"},
                                    {"args",new[]{
                                               new Dictionary<string, object>()
                                               {
                                                   {"m",x.Message},
                                                   {"ai","0"},
                                                   {"r",userId},
                                                   {"_sid","Chat"+((long)(DateTime.Now-new DateTime(1970,1,1)).TotalMilliseconds).ToString()}
                                               }}}
                                };
                                // The "5:::" prefix followed by a JSON object with name and args
                                // matches the legacy Socket.IO event packet form.
                                link.Send(new StringLinkData()
                                {
                                    Data = string.Format("5:::{0}", JsonConvert.SerializeObject(data))
                                });
                                context.ReportService.WriteLog("发言:" + x.Message);
                            }
                        });
                    context.ProtocolLink.OnConnecting = e =>
                    {
                        var url = "ws://" + laifengData.wsHost + ":" + LaifengData.port + "/" + LaifengData.resource + "/" + LaifengData.io_protocol + "/" + LaifengData.WS_name + "/";
                        var endpoint = new WebScoketServerEndpoint() {  Uri = url };
                        var link = e.ProtocolContext.NetLinkFactory.CreateWebSocketLink("default",endpoint, context);
                        context.ProtocolLink.AddNetLink(link);
                    };
                }
            });
        }

        /// <summary>
        /// Collects every id from each group's data array in giftArray and inner-joins them against
        /// the gifts built from giftMap. Gifts absent from giftArray are dropped. An id listed in
        /// two groups yields that gift twice, and the order follows the ToGiftList output.
        /// </summary>
        private List<Calabash.Platform.Model.Gift> getRoomGiftList(PlatformDescriptor descriptor, string id)
        {
            var response = Request(string.Format("http://v.laifeng.com/room/{0}/gift/get?_={1}", id, LaifenDanmu.ToTimeSpan(DateTime.Now))).Result;
            var data = response.GetValue("response").Value<JObject>().GetValue("data").Value<JObject>();
            var giftMap = data.GetValue("giftMap").Value<JObject>();
            var hotGiftIds = data.GetValue("giftArray").Value<JArray>()
                .SelectMany(p => p.Value<JArray>("data").Select(t => t.Value<string>("id"))).ToList();
            var results = LaifenDanmu.ToGiftList(giftMap, descriptor).Join(hotGiftIds, r1 => r1.Id, r2 => r2, (r1, r2) => r1);
            var gifts = results.ToList();
            return gifts;
        }
        /// <summary>
        /// Passes getRoomGiftList to DanmuHelper as the fetch callback, together with the
        /// descriptor and room id.
        /// </summary>
        List<Calabash.Platform.Model.Gift> IProtocolInitializer.GetRoomGiftList(string roomId, PlatformDescriptor descriptor)
        {
            return DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            this.SetAuth(cookies, context);
        }

        /// <summary>
        /// Returns null for null or empty cookies without making a request. Otherwise all cookies
        /// are sent as one Cookie header, and a nonzero response code yields null. The user Id
        /// comes from the "uk" cookie, and the dictionary indexer throws when that cookie is
        /// absent, which faults the task.
        /// </summary>
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            var url = string.Format("http://v.laifeng.com/user/privilegeCard?_={0}",LaifenDanmu.ToTimeSpan(DateTime.Now));
            var task = Task<User>.Factory.StartNew(() =>
           {
               if (cookies == null || cookies.Count == 0) return null;
               var request = (HttpWebRequest)WebRequest.Create(url);
               request.Headers.Add(HttpRequestHeader.Cookie, string.Join(";", cookies.Select(p => string.Format("{0}={1}", p.Key, p.Value)).ToArray()));
               var response = (HttpWebResponse)request.GetResponse();
               var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
               var json = sr.ReadToEnd();
               response.Close();
               var jobj = JsonConvert.DeserializeObject<JObject>(json).GetValue("response").Value<JObject>();
               var code = jobj.GetValue("code").Value<int>();
               if (code != 0) return null;
               var data = jobj.GetValue("data").Value<JObject>();
               var name = data.GetValue("nickName").Value<string>();
               var user = new User() { Id = cookies["uk"], Name = name, NickName = name };
               return user;
           });
            return task;
        }
    }
}
