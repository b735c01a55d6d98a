/*
 * Turns a cookie dictionary into a logged-in User by calling the site's login-status endpoint with
 * those cookies. SetAuth stores that user and a matching CookieContainer in the protocol context.
 * Both paths go through fillCookie, which registers each usable cookie for the chat host and the
 * main site. GetUser runs its blocking HTTP call inside a task, and SetAuth waits on that task
 * synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Huomao
{
    internal class AuthService : IAuthService
    {
        /// <summary>
        /// The result is null when cookies are null or when the JSON response lacks a data.userinfo
        /// object. Otherwise Name and NickName both take the nickname field and Id takes uid.
        /// </summary>
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.Factory.StartNew<User>(() =>
            {
                User user = null;
                if (cookies == null)
                {
                    return null;
                }
                else
                {
                    CookieContainer cookieContainer = new CookieContainer();
                    fillCookie(cookieContainer, cookies);


                    HttpClientHandler httpClientHandler = new HttpClientHandler();
                    httpClientHandler.CookieContainer = cookieContainer;
                    using (var httpClient = new HttpClient(httpClientHandler))
                    {

                        string resultString = httpClient.GetAsync("https://www.huomao.com/user/checkUserLoginStat").Result.Content.ReadAsStringAsync().Result;
                        JObject result = JsonConvert.DeserializeObject<JObject>(resultString);

                        JObject data = result.GetValue("data") as JObject;
                        if (data != null)
                        {
                            JObject userInfo = data.GetValue("userinfo") as JObject;
                            if (userInfo != null)
                            {
                                user = new User();
                                user.NickName = userInfo["nickname"].Value<string>();
                                user.Name = userInfo["nickname"].Value<string>();
                                user.Id = userInfo["uid"].Value<string>();
                            }
                        }
                    }
                    return user;
                }
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            CookieContainer cookieContainer = new CookieContainer();
            fillCookie(cookieContainer, cookies);
            // GetUser builds its own container, so the one stored here is the one filled above.
            // Nothing is stored when the login check yields no user.
            User user = (this as IAuthService).GetUser(cookies).Result;
            if (user != null)
            {
                context.Set<User>(user);
                context.Set<CookieContainer>(cookieContainer);
            }
        }
        private void fillCookie(CookieContainer cookieContainer, IDictionary<string, string> cookies)
        {
            if (cookies != null)
            {
                foreach (var cookie in cookies)
                {
                    // Values containing a comma are skipped because Cookie rejects unquoted
                    // commas, which would make Add throw.
                    if (!cookie.Value.Contains(","))
                    {
                        // Each cookie is added for both hosts so that requests to either one carry
                        // it.
                        cookieContainer.Add(new Uri("http://chat.huomao.com"), new Cookie(cookie.Key, cookie.Value));
                        cookieContainer.Add(new Uri("https://www.huomao.com"), new Cookie(cookie.Key, cookie.Value));
                    }
                }
            }
        }
    }
}
