/*
 * Gathers everything a room connection needs by scraping and querying the site synchronously.
 * GetRoomSession drives the flow. GetWebResult fetches the room page and retries under a topic
 * path, and GetWebResultFromHtml runs the page's inline config scripts in a JavaScript engine to
 * pull out room info and the gift list. Request and direct HttpClient calls then add viewer data,
 * public gifts, expressions, emoji, medals, the base64-encoded danmu server list and the guard
 * list. CustomTicket supplies timestamp query values, and the static OtherConfig can replace the
 * script template.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Utility;
using Calabash.JavascriptEngine;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Zhanqi.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace Platforms.Zhanqi
{
    static class WebRequestHelper
    {
        /// <summary>
        /// Returns seconds since the Unix epoch. 1970-01-01 is converted to local time and
        /// subtracted from a local time, so the zone offset cancels: with UTC+8 the epoch becomes
        /// 08:00 local, and 08:00:10 local that day gives 10. Uses the current time when no value
        /// is passed.
        /// </summary>
        internal static int CustomTicket(DateTime? param = null)
        {
            var d = param ?? DateTime.Now;
            var t = 0;
            var dt = new DateTime(1970, 1, 1);
            var dt1 = System.TimeZone.CurrentTimeZone.ToLocalTime(dt);
            t = (int)(d - dt1).TotalSeconds;
            return t;
        }

        /// <summary>
        /// Returns the response's data token only when its code is 0. Any failure, including a
        /// network error, malformed JSON, a missing code or a cookie the container rejects, yields
        /// null. Cookie names and values are trimmed before being added.
        /// </summary>
        internal static JToken Request(string url, Dictionary<string, string> cookies = null)
        {
            JToken result = null;
            CookieContainer cc = new CookieContainer();
            var httpClientHandler = new HttpClientHandler() { CookieContainer = cc };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                try
                {
                    if (cookies != null && cookies.Any())
                    {
                        foreach (var item in cookies)
                        {
                            cc.Add(new Uri("https://www.zhanqi.tv"), new Cookie(item.Key.Trim(), item.Value.Trim()));
                        }
                    }
                    var content = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                    var jo = JsonConvert.DeserializeObject<JObject>(content);
                    if (jo.GetValue("code").Value<int>() == 0)
                    {
                        result = jo.GetValue("data");
                    }
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the page cookies by name; a duplicate name makes Dictionary.Add throw. It then
        /// concatenates only the non-empty script blocks that contain one of the two config keys,
        /// runs them inside a stub function, and reads oRoom and aRoomGiftList from the returned
        /// JSON.
        /// </summary>
        private static WebItemResult GetWebResultFromHtml(string html, CookieCollection cookies)
        {
            var OtherConfig = Platforms.Zhanqi.WebRequestHelper.OtherConfig;
            WebItemResult result = new WebItemResult();
            for (int i = 0; i < cookies.Count; i++)
            {
                result.cookies.Add(cookies[i].Name, cookies[i].Value);
            }

            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            var nodes = doc.DocumentNode.SelectNodes("//script");//查找所有script 
            var targets = nodes.Where(p => !string.IsNullOrEmpty(p.InnerHtml)).Select(p => p.InnerHtml);
            var sb=new StringBuilder();
            var keys = new string[] {
                    "window.oPageConfig.oRoom"
                    , "oPageConfig.aRoomGiftList"
            };
            targets.Where(p => keys.Any(x => p.Contains(x))).ToList().ForEach(p => sb.Append(p));
            var scriptText =sb.ToString() ;
            // Every occurrence of the first matched with(document)...; statement text is removed
            // from the script before it runs outside a browser.
            var reg = new Regex("with\\(document\\)[^;]+;");
            var m = reg.Match(scriptText).Value;
            if (!string.IsNullOrEmpty(m))
            {
                scriptText = scriptText.Replace(m, "");
            }
            // Stub environment for the page script. $ and the added prototype methods return this,
            // so chained calls succeed, and window and oPageConfig are empty objects for the
            // script to fill. The function returns the room object and the gift list as JSON.
            // Braces are doubled because the template goes through string.Format, with the script
            // at {0}.
            var scriptTemplate = @"function Ff7a8656ffd6e4dcfa4a2a10457b957d8()
							   {{
									function $() {{ return this; }};
									Object.prototype.each = function () {{ return this; }};
									Object.prototype.Deferred = function () {{ return this; }};
									Object.prototype.eq = function () {{ return this;}};
									Object.prototype.addClass = function () {{ return this; }};
									var window={{}};
									window.location = {{}};
									window.location.href='';

									var yp=$();
									yp.each = function(){{}};
									window.oPageConfig={{}};
									var oPageConfig={{}};
									oPageConfig.oUrl = {{}};
									oPageConfig.aVideos = {{ length:1}};
									{0}
									var result= {{ oRoom:window.oPageConfig.oRoom, aRoomGiftList:oPageConfig.aRoomGiftList}};
									return jsonify(result);
								}};";
            var key = "V8Code";
            // A V8Code entry in OtherConfig replaces the whole template. The replacement must keep
            // the {0} placeholder, the doubled braces and the same function name, because
            // CallFunction below invokes that name.
            if (OtherConfig != null && OtherConfig.ContainsKey("V8Code"))
            {
                scriptTemplate = OtherConfig[key];
            }
            // JavascriptHelper.CommonFunction is placed before the formatted template, so its
            // definitions precede the entry function in the executed script.
            var script = JavascriptHelper.CommonFunction + string.Format(scriptTemplate, scriptText);
            using (ICalabashScriptEngine se = JavascriptEngineHelper.Create())
            {
                string value = se.CallFunction<string>(script, "Ff7a8656ffd6e4dcfa4a2a10457b957d8");
                var json = JsonConvert.DeserializeObject<JObject>(value);
                result.roomInfo = json["oRoom"].Value<JObject>();
                result.roomGiftList = json["aRoomGiftList"].Value<JArray>();
            }
            return result;
        }
        /// <summary>
        /// Fetches the room page at the room path. If parsing throws for any reason, it retries
        /// once at the topic path, and a failure there propagates. Cookies are read from the shared
        /// container after each fetch, so the retry sees cookies set by both requests.
        /// </summary>
        internal static WebItemResult GetWebResult(string roomId)
        {
            WebItemResult result=null;
            var url = $"https://www.zhanqi.tv/{roomId}";
            CookieContainer cc = new CookieContainer();
            var httpClientHandler = new HttpClientHandler() { CookieContainer = cc };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                var content = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                var cookies = cc.GetCookies(new Uri("https://www.zhanqi.tv"));
                bool isSucess = false;
                try
                {
                    result = GetWebResultFromHtml(content, cookies);
                    isSucess = true;
                }
                catch (Exception)
                {
                }
                if (!isSucess)
                {
                    url = $"https://www.zhanqi.tv/topic/pubg/{roomId}";
                    content = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                    cookies = cc.GetCookies(new Uri("https://www.zhanqi.tv"));
                    result = GetWebResultFromHtml(content, cookies);
                }
            }
            return result;
        }
        /// <summary>
        /// Order matters here. Room info must exist before uid and id are read, and gifts are
        /// extended in place. roomId is set before GetDefendList, which builds its URL from it.
        /// </summary>
        internal static RoomSession GetRoomSession(string roomId, Dictionary<string, string> cookies = null)
        {
            RoomSession result = new RoomSession();
            var temp = GetWebResult(roomId);
            if (temp != null)
            {
                result.RoomInfo = temp.roomInfo;
                // Caller cookies win when non-empty; otherwise the cookies the page set are used.
                result.cookies = (cookies != null&&cookies.Any()) ? cookies : temp.cookies;
            }
            string url = string.Empty;
            var gifts = result.Gifts = temp.roomGiftList;
            if (result.RoomInfo != null)
            {

                var uid = result.RoomInfo.GetValue("uid").Value<string>();
                url = $"https://www.zhanqi.tv/api/public/room.viewer?uid={uid}&_t={CustomTicket()}";
                // The viewer request uses the caller's cookies, not the merged ones. The result
                // may be null because Request swallows failures.
                result.RoomViewer = Request(url, cookies) as JObject;
                url = $"https://www.zhanqi.tv/api/static/v2.2/gifts/{result.RoomInfo.GetValue("id").Value<string>()}.json?_v={CustomTicket()}";
                // Public gifts are appended to the same JArray that Gifts references, so the
                // session's gift list gains them directly.
                if (gifts != null)
                {
                    var publicgifts = Request(url, null) as JArray;
                    if (publicgifts != null)
                    {
                        foreach (var item in publicgifts)
                        {
                            gifts.Add(item);
                        }
                    }
                }
            }
            url = $"https://www.zhanqi.tv/api/static/v2.1/expression/lists?_v={CustomTicket()}";
            result.Expression = Request(url, null) as JObject;
            // An empty object stands in when the expression list cannot be fetched, so Expression
            // is not left null.
            if (result.Expression == null)
            {
                result.Expression = new JObject();

            }
            // Emoji failures are ignored and leave EmojiList unassigned. The medal request below
            // is not wrapped in a try, so its failures propagate.
            try
            {
                result.EmojiList = GetEmoji();
            }
            catch
            {
            }
            url = $"https://img2.zhanqi.tv/uploads/active/am.json?_v={CustomTicket()}";
            using (HttpClient httpClient1 = new HttpClient())
            {
                result.Medal = JsonConvert.DeserializeObject<JObject>(httpClient1.GetAsync(url).Result.Content.ReadAsStringAsync().Result);
            }
            try
            {
                // The server list is base64-encoded UTF-8 JSON under flashvars.Servers, and its
                // list array holds the endpoints; one is chosen with Random. Any failure here,
                // including missing room info, is rethrown as a plain Exception with a fixed
                // message, and the original exception is discarded.
                var temp1 = result.RoomInfo["flashvars"]["Servers"].Value<string>();
                var bs = Convert.FromBase64String(temp1);
                var temp2 = Encoding.UTF8.GetString(bs);
                result.EndPointList = JsonConvert.DeserializeObject<JObject>(temp2)["list"].Value<JArray>();
                result.EndPoint = result.EndPointList.Random();
            }
            catch
            {
                throw new Exception("获取弹幕服务器地址失败");
            }
            // show_room_id keeps the id the caller passed, which went into the page URL. roomId is
            // the numeric id from the page's room info.
            result.show_room_id = roomId;
            result.roomId = result.RoomInfo["id"].Value<int>();
            result.DefendList = GetDefendList(result);
            return result;
        }
        /// <summary>
        /// Returns the guard entries as JObjects. It returns an empty list on a non-zero code or on
        /// any network or parse failure.
        /// </summary>
        internal static List<JObject> GetDefendList(RoomSession session)
        {
            List<JObject> result = new List<JObject>();
            using (HttpClient httpClient1 = new HttpClient())
            {
                try
                {
                    var json = httpClient1.GetAsync("https://www.zhanqi.tv/api/static/v2.1/room/guardlist/"+session.roomId+"/1000.json?roomId="+session.roomId).Result.Content.ReadAsStringAsync().Result;
                    var jo1 = JsonConvert.DeserializeObject<JObject>(json);
                    if (jo1["code"].Value<int>() == 0)
                    {
                        result = (jo1["data"]["guard"] as JArray).OfType<JObject>().ToList();
                    }
                }
                catch
                {

                }
            }
            return result;
        }
        /// <summary>
        /// Returns null when the page result is null. Parse failures on both paths propagate from
        /// GetWebResult.
        /// </summary>
        internal static JObject GetRoomInfo(string roomId)
        {
            var temp = GetWebResult(roomId);
            return temp == null ? null : temp.roomInfo;
        }
        /// <summary>
        /// 获取火力值
        /// </summary>
        internal static int GetFirepower(string uid)
        {
            var result = 0;
            using (HttpClient httpClient1 = new HttpClient())
            {
                // Reads data as the int result; errors are not caught.
                var url = $"https://www.zhanqi.tv/api/actives/bullet/firepower?uid={uid}";
                var json = httpClient1.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                var jo1 = JsonConvert.DeserializeObject<JObject>(json);
                result = jo1.GetValue("data").Value<int>();
            }
            return result;
        }
        /// <summary>
        /// A result of 0 triggers the retry at the topic path, so a room whose value really is 0 is
        /// fetched twice.
        /// </summary>
        internal static int GetFirepowerFromHtml(string roomId)
        {
            var url = $"https://www.zhanqi.tv/{roomId}";
            var result = InternalGetFirepower(url);
            if (result == 0)
            {
                url = $"https://www.zhanqi.tv/topic/pubg/{roomId}";
                result = InternalGetFirepower(url);
            }
            return result;
        }
        private static int InternalGetFirepower(string url)
        {
            int result = 0;
            using (HttpClient httpClient = new HttpClient())
            {
                var html = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                var doc = new HtmlDocument();
                doc.LoadHtml(html);
                // Takes the inner HTML of the first non-empty span whose lowercased classes
                // include js-fire-power-txt. Returns 0 when no such span is found.
                var firePowerStr = doc.DocumentNode.SelectNodes("//span")
                    .Where(p => !string.IsNullOrEmpty(p.InnerHtml))
                    .Where(p => p.GetClasses().Select(t => t.ToLower()).Contains("js-fire-power-txt"))
                    .Select(p => p.InnerHtml)
                    .FirstOrDefault();
                if (!string.IsNullOrEmpty(firePowerStr))
                {
                    // A value with the 万 suffix is scaled by 10000. For example, "1.5万" parses to
                    // 1.5, becomes 15000, and is formatted and parsed back to the int 15000.
                    if (firePowerStr.Contains("万"))
                    {
                        result = int.Parse((double.Parse(firePowerStr.Replace("万", "")) * 10000).ToString());
                    }
                    else
                    {
                        result = int.Parse(firePowerStr);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Two-step lookup. version.json lists group ids, which are joined with "-" into the list
        /// file name, so ids 1 and 3 request 1-3.json. Each group's expresslist is flattened into
        /// Face entries tagged [group#name], for example [1#smile], each with a fixed 100x100 emoji
        /// image.
        /// </summary>
        private static List<Face> GetEmoji()
        {
            List<Calabash.Platform.Model.Face> result = new List<Face>();
            string url;
            string content;
            JObject jo;
            using (HttpClient httpClient1 = new HttpClient())
            {
                url = "https://www.zhanqi.tv/api/static/v2.1/expression/version.json";
                content = httpClient1.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                jo = JsonConvert.DeserializeObject<JObject>(content);
                if (jo["code"].Value<int>() == 0)
                {
                    var version = string.Join("-", (jo["data"] as JArray).Select(p => p["id"].Value<string>()).ToArray()) + ".json";
                    var url1 = "https://www.zhanqi.tv/api/static/v2.1/expression/lists/" + version;
                    var content1 = httpClient1.GetAsync(url1).Result.Content.ReadAsStringAsync().Result;
                    var jo1 = JsonConvert.DeserializeObject<JObject>(content1);
                    if (jo1["code"].Value<int>() == 0)
                    {
                        var expressions = (jo1["data"] as JArray).OfType<JObject>().SelectMany(p => (p["expresslist"] as JArray).Select(t => new { group = p["id"].Value<string>(), emoji = t }));
                        foreach (var item in expressions)
                        {
                            var id = item.emoji["id"].Value<string>();
                            var name = item.emoji["name"].Value<string>();
                            // If flashStaticImg is missing, the null-conditional leaves the URL
                            // ending at the group folder.
                            var imgUrl = "https://resource.zhanqi.tv/uploads/expression/" + item.group + "/" + item.emoji["flashStaticImg"]?.ToString();
                            result.Add(new Calabash.Platform.Model.Face()
                            {
                                Tag = $"[{item.group}#{name}]",
                                DisplayText = name,
                                Images = new System.Collections.Generic.List<Calabash.Platform.Model.Image>()
                                {
                                    new Calabash.Platform.Model.Image()
                                    {
                                        Url=imgUrl,
                                        Height=100,
                                        Width=100,
                                        Type= Calabash.Platform.Model.ImageType.Emoji
                                    }
                                }
                            });
                        }


                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Page scrape result. cookies starts as an empty dictionary so GetWebResultFromHtml can
        /// add to it directly.
        /// </summary>
        internal class WebItemResult
        {
            internal JObject roomInfo;
            internal JArray roomGiftList;
            internal Dictionary<string, string> cookies=new Dictionary<string, string>();
        }
        /// <summary>
        /// Optional external settings, null by default. Only the V8Code key is read, in
        /// GetWebResultFromHtml.
        /// </summary>
        internal static IDictionary<string, string> OtherConfig = null;
    }
}
