/*
 * Resolves the platform user for a set of cookies. When a token cookie is present, it calls the
 * actor endpoint with that token as a header and maps the actor JSON into a User. Otherwise it
 * returns a User that carries only a nickname. The work runs on a pool task that blocks on the
 * HTTP request and on the body read.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Zhihu
{
    class AuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.Factory.StartNew(() =>
            {
                // The check is on the key only: a present but empty token still triggers the
                // request.
                if (cookies.ContainsKey("token"))
                {
                    using (HttpClient hc = new System.Net.Http.HttpClient())
                    {
                        hc.DefaultRequestHeaders.Add("User-Agent", "DormeLor");
                        // The cookie value goes out as X-Drama-Token, the same header and endpoint
                        // ProtocolInitializer.Initialize uses to build the room session.
                        hc.DefaultRequestHeaders.Add("X-Drama-Token", cookies["token"]);
                        var __task = hc.GetAsync("https://open.zhihu.com/drama/dormelor/actor");
                        string __result = __task.Result.Content.ReadAsStringAsync().Result;

                        JObject o = JsonConvert.DeserializeObject(__result) as JObject;
                        o = o.GetValue("actor") as JObject;

                        string uid = o.GetValue("uid").Value<string>();
                        string name = o.GetValue("name").Value<string>();
                        string url_token = o.GetValue("url_token").Value<string>();
                        string avatar_url = o.GetValue("avatar_url").Value<string>();

                        // Name and NickName both take the actor's name, and Id is its uid string.
                        return new User()
                        {
                            Id = uid,
                            Name = name,
                            NickName = name,
                            FaceUrl = avatar_url
                        };
                    }
                }
                else
                {
                    // Without a token no request is made, so Id, Name and FaceUrl stay unset.
                    return new User()
                    {
                        NickName = "知乎",
                    };
                }

            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
        }
    }
}
