/*
 * Loads a Yizhibo live-room page and pulls out its `window.anchor` object and response cookies. It
 * then requests a WebSocket access token for a `RoomSession`. Both steps evaluate server-supplied
 * script text in a JavaScript engine and turn the result into a `JObject`. `LoadDataFromWeb`
 * returns the anchor data together with the cookies. `GetToken` needs `session.cookies` and
 * `session.scid` to be set, and it writes back `did`, `token` and any new cookies.
 */
using Calabash.JavascriptEngine;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Yizhibo.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using Calabash.Platform.Utility;

namespace Platforms.Yizhibo
{
    static class WebRequestHelper
    {
        internal static HtmlResultInfo LoadDataFromWeb(string roomId)
        {
            string url = string.Format("http://www.yizhibo.com/l/{0}.html", roomId);
            CookieContainer cc = new CookieContainer();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Headers.Add("UserAgent",
                "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko)  Safari/537.36");
            request.CookieContainer = cc;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
            string data = sr.ReadToEnd();
            List<Cookie> cookies = new List<Cookie>();
            foreach (Cookie cookie in response.Cookies)
            {
                cookies.Add(cookie);
            }
            response.Close();
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(data);
            // Takes the inline body of the first `<script>` that mentions `window.anchor`.
            var node = doc.DocumentNode.SelectNodes("//script")
                .Select(p => p.InnerHtml).Where(p => !string.IsNullOrEmpty(p) && p.Contains("window.anchor")).FirstOrDefault();
            StringBuilder sb = new StringBuilder();
            sb.Append(node);
            // The function name gets a fresh GUID, so the generated function cannot collide with
            // another definition in the engine.
            var fun = string.Format("F{0}", Guid.NewGuid().ToString("N"));
            // The page script is wrapped so that its writes to `window.anchor` land on a local
            // empty `window` object. The wrapper then returns that object as JSON text for
            // `JsonConvert`.
            string jsFormat = JavascriptHelper.CommonFunction+string.Format(
                @" function {0}()
							   {{ 
									var window={{}};
									{1}
									var result=window.anchor;
									return jsonify(result);
								}};", fun, sb.ToString());
            JObject jo = null;
            using (var engin = JavascriptEngineHelper.Create())
            {
                var info = engin.CallFunction<string>(jsFormat, fun);
                jo = JsonConvert.DeserializeObject<JObject>(info);
            }
            HtmlResultInfo result = new HtmlResultInfo
            {
                anchor = jo,
                cookies = cookies.ToDictionary(p => p.Name, p => p.Value)
            };
            return result;
        }

        /// <summary>
        /// Returns milliseconds since 1970-01-01 08:00 as a string. For example, 1970-01-01
        /// 08:00:01 gives "1000". With `DateTime.Now`, this matches Unix milliseconds only when
        /// local time is UTC+8.
        /// </summary>
        static string Timespan(this DateTime dt)
        {
            return Convert.ToInt64((dt - new DateTime(1970, 1, 1, 8, 0, 0)).TotalMilliseconds).ToString();
        }

        internal static void GetToken(this RoomSession session)
        {
            string cur_did;
            // Reuses an existing `yxa_did` cookie as the device id. Otherwise it builds one from
            // the current time.
            if (!session.cookies.ContainsKey("yxa_did"))
            {
                // Ticks are 100 ns each, so dividing by 10000 gives milliseconds. The decimal
                // keeps any fraction, so 15000 ticks gives "1.5".
                var continue_decimal = (decimal)(DateTime.Now - new DateTime(1970, 1, 1, 8, 0, 0)).Ticks / 10000;
                cur_did = continue_decimal.ToString();
            }
            else
            {
                cur_did = session.cookies["yxa_did"];
            }
            // The callback name is JQuery, a dashless GUID, an underscore and a millisecond stamp.
            // The server wraps its reply in a call to this name.
            string t_callback = string.Format("JQuery{0}_{1}", Guid.NewGuid().ToString("N"),
                Timespan(DateTime.Now));
            Dictionary<string, object> _p_dic = new Dictionary<string, object>
            {
                {"_did",cur_did},
                {"_appid","23"},
                {"_pkgname","h5.yizhibo.live"}
            };
            Dictionary<string, string> paras_dic = new Dictionary<string, string>
            {
                {"callback",t_callback},
                {"_p",JsonConvert.SerializeObject(_p_dic)},
                {"scid",session.scid},
                {"_", Timespan(DateTime.Now)}
            };
            // Every key and value is URL-encoded. This includes `_p`, which is serialized as JSON
            // first.
            string tmp = string.Join("&",
                paras_dic.Select(p => string.Format("{0}={1}", HttpUtility.UrlEncode(p.Key), HttpUtility.UrlEncode(p.Value)))
                    .ToArray());
            string url = string.Format("http://app.yizhibo.com/com.yixia.im.accbal.api.ImAccBalService/1.0.0/getWebSocketConnAcces?{0}",
                tmp);
            JObject token = null;
            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler handler = new HttpClientHandler()
            {
                CookieContainer = cookieContainer
            };
            using (HttpClient client = new HttpClient(handler))
            {
                var response = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                // The reply is assumed to be a call to `t_callback`. The script defines
                // `t_callback` as an identity function, so evaluating the reply returns its
                // argument as JSON text.
                string jsFormat = JavascriptHelper.CommonFunction+string.Format(@"function my_js_call(){{ function {0}(o){{return  o;}} return jsonify({1}); }} ", t_callback, response);
                using (var engin = JavascriptEngineHelper.Create())
                {
                    token = JsonConvert.DeserializeObject<JObject>(engin.CallFunction<string>(jsFormat, "my_js_call"));
                }
            }
            var coll = cookieContainer.GetCookies(new Uri("http://www.yizhibo.com"));
            foreach (Cookie cookie in coll)
            {
                // Cookies the session already holds are not overwritten.
                if (!session.cookies.ContainsKey(cookie.Name))
                {
                    session.cookies.Add(cookie.Name, cookie.Value);
                }
            }
            session.did = cur_did;
            session.token = token;
        }
    }
}
