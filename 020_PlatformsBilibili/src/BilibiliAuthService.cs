/*
 * Checks a set of browser cookies against the Bilibili live user-info API and, when they identify
 * a logged-in user, stores that user and the cookies in the protocol context's room session.
 * SetAuth filters the cookies and waits on GetUser. It only changes the session when GetUser
 * returns a user. GetUser sends the cookies with browser-like headers on a background task and
 * builds the user from the response's data.uname field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;

using Platforms.Bilibili.Model;

namespace Platforms.Bilibili
{
    class BilibiliAuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> inputCookies)
        {
            return Task.Factory.StartNew(() =>
            {
                User user = null;
                // Pairs whose key or value contains a comma are dropped, because Cookie rejects
                // commas. A null input gives an empty dictionary, so the request is sent with no
                // cookies. Two keys that become equal after trimming make ToDictionary throw.
                var temp = (inputCookies != null) ?
                    inputCookies.Where( p => (false == p.Key.Contains(",") && false == p.Value.Contains(",")) )
                        .ToDictionary(p => p.Key.Trim(), p => p.Value.Trim()) : new Dictionary<string, string>();
                CookieContainer cc = new CookieContainer();
                string url = "https://api.live.bilibili.com/User/getUserInfo";
                HttpClientHandler wchFilter = new HttpClientHandler() { CookieContainer = cc };
                using (var hc = new HttpClient(wchFilter))
                {
                    foreach (var p in temp)
                    {
                        // The cookies are registered for the http host. They are not marked
                        // secure, so the container also sends them with the https request to the
                        // same host.
                        cc.Add(new Uri("http://api.live.bilibili.com"), new Cookie(p.Key.Trim(), p.Value.Trim()));
                    }
                    hc.DefaultRequestHeaders.Add("Host", "api.live.bilibili.com");
                    hc.DefaultRequestHeaders.Add("Origin", "http://live.bilibili.com");
                    hc.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/62.0.3202.75 Safari/537.36");

                    // The status code is not checked. Only the body's JSON decides the result.
                    var res = hc.GetAsync(url).Result;
                    string result = res.Content.ReadAsStringAsync().Result;
                    JObject joObject = JsonConvert.DeserializeObject<JObject>(result);

                    var data = joObject["data"] as JObject;
                    var uname = (data != null) ? data["uname"] as JValue : null;
                    // A missing data object or an empty uname leaves user null, which callers read
                    // as the cookies not identifying a login.
                    if ((uname != null) && false == string.IsNullOrEmpty(uname.Value<string>()))
                    {
                        // Id comes from the DedeUserID cookie, or is empty when that cookie is
                        // absent. Name and NickName both take uname.
                        user = new User
                        {
                            Id = temp.ContainsKey("DedeUserID") ? temp["DedeUserID"] : string.Empty,
                            Name = joObject["data"]["uname"].Value<string>(),
                            NickName = joObject["data"]["uname"].Value<string>()
                        };
                    }
                }
                return user;
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> inputCookies, IProtocolContext context)
        {

            var cookies = (inputCookies != null) ?
                    inputCookies.Where(p => (false == p.Key.Contains(",") && false == p.Value.Contains(",")))
                        .ToDictionary(p => p.Key.Trim(), p => p.Value.Trim()) : new Dictionary<string, string>();

            // With no usable cookies there is nothing to check, so the context is left untouched.
            if (null == cookies || false == cookies.Any())
                return;
            var user = ((IAuthService)this).GetUser(cookies).Result;

            if (user != null)
            {
                // A RoomSession is created and stored on the first successful login, so later
                // calls update the same session. When the lookup fails, any existing session keeps
                // its old cookies and user.
                var session = context.Get<RoomSession>();
                if (null == session)
                {
                    session = new RoomSession();
                    context.Set(session);
                }
                session.cookies = cookies;
                session.LoginUser = user;
            }
        }
    }
}
