/*
 * Turns a browser cookie set into login state for a protocol context. GetCookieInfo builds a
 * CookieContainer and pulls a token out of the "I" cookie; GetUser uses both to call the user-info
 * endpoint on a started task and maps rid and nickName onto a User. SetAuth clears the old
 * SendConfig, stores the new one, then blocks on GetUser to store the User. The stored SendConfig
 * is what ProtocolInitializer.SendMsg needs to post chat.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Platforms.Panda
{
    class PandaAuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(System.Collections.Generic.IDictionary<string, string> cookies)
        {
            // Cookies are parsed on the caller's thread; only the HTTP call runs inside the task.
            SendConfig config = GetCookieInfo(cookies);
            // Made as a cold task and started just before returning, so callers get a running
            // task.
            Task<User> task = new Task<User>(() =>
            {
                User user = null;
                using (var httpClientHandler = new HttpClientHandler() { CookieContainer = config.contaniner })
                using (var client = new HttpClient(httpClientHandler))
                {
                    var result = client.GetAsync("https://www.panda.tv/ajax_get_myinfo?token=" + config.token).Result.Content.ReadAsStringAsync().Result;
                    var ret = JsonConvert.DeserializeObject<JObject>(result);
                    var data = ret.GetValue("data") as JObject;
                    // A reply without a "data" object gives a null user rather than an exception.
                    if (data != null)
                    {
                        user = new User();
                        // rid is read as an int and turned into text for the User id.
                        user.Id = data.GetValue("rid").Value<int>().ToString();
                        user.Name = data.GetValue("nickName").Value<String>();
                        user.NickName = data.GetValue("nickName").Value<String>();
                    }
                }
                return user;
            });

            task.Start();
            return task;
        }

        void IAuthService.SetAuth(System.Collections.Generic.IDictionary<string, string> cookies, IProtocolContext context)
        {
            // Cleared first so a null or empty cookie set leaves no SendConfig, which makes
            // SendMsg do nothing.
            context.Set<SendConfig>(null);
            if (cookies != null && cookies.Count > 0)
            {
                SendConfig config = GetCookieInfo(cookies);
     
                context.Set<SendConfig>(config);

                // Waits on the task's Result, so SetAuth does not return until the user request
                // ends.
                User user = (this as IAuthService).GetUser(cookies).Result;
                if (user != null)
                {
                    context.Set<User>(user);
                }
            }
        }

        private SendConfig GetCookieInfo(IDictionary<string, string> cookies)
        {
            var container = new CookieContainer();

            // Matches the URL-encoded "r=<digits>&t=" prefix; with "r%3D42%26t%3Dabc" the token
            // becomes "abc". If nothing matches the token stays empty.
            Regex r1 = new Regex("r%3D\\d+%26t%3D");
            string Token = "";
            if (cookies.ContainsKey("I"))
            {
                var mc = r1.Match(cookies["I"]);
                if (!string.IsNullOrEmpty(mc.Value))
                {
                    Token = cookies["I"].Replace(mc.Value, "");
                }
            }

            foreach (var item in cookies)
            {
                // Values holding a comma are skipped because System.Net.Cookie rejects unquoted
                // commas.
                if (!item.Value.Contains(","))
                {
                    // Every cookie is scoped to the site root, so it goes out with both the
                    // user-info and send requests.
                    container.Add(new Uri("https://www.panda.tv/"), new Cookie(item.Key, item.Value));
               }
            }

            return new SendConfig() { contaniner = container, token = Token };
        }
    }

    /// <summary>
    /// Login state kept in the context: the cookie jar and the token put into request URLs.
    /// </summary>
    class SendConfig
    {
        internal CookieContainer contaniner;
        internal string token;
    }
}
