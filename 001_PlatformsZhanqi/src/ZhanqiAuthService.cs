/*
 * Resolves a Zhanqi user from browser cookies and records the login on the protocol context.
 * GetUser sends the cookies to the site's user-info API on a background task and builds a User
 * when the reply's code is zero. SetAuth filters the cookies, blocks on GetUser, and stores both
 * in a RoomSession, creating one if missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Platforms.Zhanqi.Model;
using Newtonsoft.Json;

namespace Platforms.Zhanqi
{
    class ZhanqiAuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> inputCookies)
        {
            return Task.Factory.StartNew(() =>
            {
                User value = null;
                // Pairs whose key or value contains a comma are dropped and the rest trimmed; null
                // input gives an empty map, and keys that collide after trimming make ToDictionary
                // throw.
                Dictionary<string, string> cookies = inputCookies == null ? new Dictionary<string, string>() : inputCookies
                    .Where(p => !p.Key.Contains(",") && !p.Value.Contains(",")).ToDictionary(p => p.Key.Trim(), p => p.Value.Trim());

                CookieContainer cookieContainer = new CookieContainer();

                string url = "https://www.zhanqi.tv/api/user/user.info";
                HttpClientHandler myHandler = new HttpClientHandler();

                myHandler.CookieContainer = cookieContainer;

                using (HttpClient http = new HttpClient(myHandler))
                {

                    foreach ( var cookie in cookies)
                    {
                        cookieContainer.Add(new Uri("https://www.zhanqi.tv"), new Cookie(cookie.Key.Trim(), cookie.Value.Trim()));
                    }

                    http.DefaultRequestHeaders.Add("Host", "www.zhanqi.tv");
                    http.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/62.0.3202.75 Safari/537.36");

                    // Blocks the task thread on both the request and the body read; a body that is
                    // not JSON makes deserialization throw and faults the task.
                    var htmlText = http.GetAsync(url).Result.Content.ReadAsStringAsync().Result;

                    var result = JsonConvert.DeserializeObject<JObject>(htmlText);

                   

                    // Any non-zero code leaves value null, so callers get no user rather than an
                    // error.
                    if (result["code"].Value<Int32>() == 0)
                    {
                        value = new User()
                        {
                            Id = result["data"]["uid"].Value<string>(),
                            Name = result["data"]["nickname"].Value<string>(),
                            NickName = result["data"]["nickname"].Value<string>()
                        };
                    }

                    

                }

                return value;
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> inputCookies, IProtocolContext context)
        {
            Dictionary<string, string> cookies = inputCookies == null ? new Dictionary<string, string>() : inputCookies
                .Where(p => !p.Key.Contains(",") && !p.Value.Contains(",")).ToDictionary(p => p.Key.Trim(), p => p.Value.Trim());

            // With no usable cookies no request is made and the context is left unchanged.
            if (cookies == null || !cookies.Any())
                return;

            // Waits synchronously; a failed lookup surfaces here as an AggregateException.
            var user = (this as IAuthService).GetUser(cookies).Result;
            if (user != null)
            {
                var room = context.Get<RoomSession>();
                if (room == null)
                {
                    room = new RoomSession();
                    context.Set<RoomSession>(room);
                }
                // Both are overwritten on every successful call, so the latest login replaces any
                // earlier one.
                room.cookies = cookies;
                room.LoginUser = user;
            }
        }
    }
}
