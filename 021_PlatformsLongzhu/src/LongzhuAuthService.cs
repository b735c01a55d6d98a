/*
 * Finds the logged-in user from a cookie dictionary and stores it in a protocol context. GetUser
 * returns null when the cookies are null, or when the p1u_id cookie is missing or equal to -1.
 * Otherwise it sends the cookies to the platform's user-info endpoint and reads username and uid
 * from the JSON reply. SetAuth calls GetUser and waits for the result; when a user comes back, it
 * stores both that user and a cookie container in the context.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Platforms.Longzhu
{
    class LongzhuAuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            // The lookup runs as a thread-pool task, and the HTTP calls inside it block on .Result
            // instead of awaiting.
            return Task.Factory.StartNew(() =>
            {
                User user = null;

                if (cookies == null)
                {
                    return null;
                }

                var cookieContainer = new CookieContainer();
                fillCookie(cookieContainer, cookies);

                if (cookies.ContainsKey("p1u_id"))
                {
                    if (cookies["p1u_id"] == "-1")
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

                var handler = new HttpClientHandler();
                handler.CookieContainer = cookieContainer;
                using (var client = new HttpClient(handler))
                {
                    var response = client.GetAsync("http://userapi.plu.cn/user/getcurrentuserinfo").Result;
                    var json = response.Content.ReadAsStringAsync().Result;
                    JObject info = JsonConvert.DeserializeObject<JObject>(json);

                    user = new User();
                    // NickName and Name are both set from username.
                    user.NickName = info["username"].Value<string>();
                    user.Name = info["username"].Value<string>();
                    user.Id = info["uid"].Value<string>();
                }

                return user;
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            var cookieContainer = new CookieContainer();
            fillCookie(cookieContainer, cookies);

            // Waits for GetUser's task to finish; a null user leaves the context unchanged.
            var user = (this as IAuthService).GetUser(cookies).Result;
            if (user != null)
            {
                context.Set<User>(user);
                context.Set<CookieContainer>(cookieContainer);
            }
        }

        /// <summary>
        /// Each accepted cookie is added under both hosts. Values containing a comma are skipped,
        /// and null cookies leave the container empty.
        /// </summary>
        private void fillCookie(CookieContainer cookieContainer, IDictionary<string, string> cookies)
        {
            if (cookies != null)
            {
                foreach (var pair in cookies)
                {
                    //腾讯cookie包含非法字符，无法添加
                    if (!pair.Value.Contains(","))
                    {
                        cookieContainer.Add(new Uri("http://userapi.plu.cn"), new Cookie(pair.Key, pair.Value));
                        cookieContainer.Add(new Uri("http://mbgo.plu.cn"), new Cookie(pair.Key, pair.Value));
                    }
                }
            }
        }
    }
}
