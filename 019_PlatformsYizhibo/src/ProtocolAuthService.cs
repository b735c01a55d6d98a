/*
 * Finds the logged-in user from browser cookies by calling the site's wallet endpoint, then stores
 * that user and the cookies in the room's RoomSession. SetAuth drives GetUser and, when the lookup
 * finishes, creates the session if none exists yet. The message handler later reads LoginUser and
 * AuthCookies from that session when the first packet arrives. Both methods use the static site
 * Uri as the cookie domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json.Linq;
using Platforms.Yizhibo.Model;

namespace Platforms.Yizhibo
{
    class ProtocolAuthService : IAuthService
    {
        private static Uri uri = new Uri("http://www.yizhibo.com");

        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            // A null or empty cookie set returns null instead of a Task, so callers must check
            // before waiting on it; SetAuth returns early on the same condition.
            if (cookies == null || !cookies.Any())
                return null;

            var url = @"http://www.yizhibo.com/member/h5api/get_my_wallet";

            return Task<User>.Factory.StartNew(() =>
            {
                User result = null;

                var cookieContainer = new System.Net.CookieContainer();
                // Cookies with an empty key or value, or with a comma in either, are left out. A
                // pair like ("a,b", "1") therefore never reaches the container.
                cookies.Where(p => !String.IsNullOrEmpty(p.Key) && !String.IsNullOrEmpty(p.Value) && !p.Key.Contains(",") && !p.Value.Contains(",")).ToList().ForEach(p =>
                    cookieContainer.Add(uri, new System.Net.Cookie(p.Key, p.Value))
                );

                // 1.创建Web访问对象
                HttpWebRequest wbRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                wbRequest.Headers.Add("UserAgent", @"Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko)  Safari/537.36");
                wbRequest.CookieContainer = cookieContainer;
                
                System.Net.HttpWebResponse wbResponse = (System.Net.HttpWebResponse) wbRequest.GetResponse();
                var streamReader = new System.IO.StreamReader(wbResponse.GetResponseStream(), Encoding.UTF8);
                var html = streamReader.ReadToEnd();
                wbResponse.Close();

                // 2.解析数据
                var json = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(html);

                // A User is created only when result equals 1 and both memberid and nickname are
                // non-empty; any other reply gives the task a null result. Name and NickName both
                // take the nickname.
                if (json["result"] != null && json["result"].Value<int>() == 1)
                {
                    var data = json["data"];
                    if (data != null)
                    {
                        var mid = data["memberid"] != null ? data["memberid"].Value<string>() : String.Empty;
                        var nickname = data["nickname"] != null ? data["nickname"].Value<string>() : String.Empty;
                        if (!String.IsNullOrEmpty(mid) && !String.IsNullOrEmpty(nickname))
                        {
                            result = new User
                            {
                                Id = mid,
                                Name = nickname,
                                NickName = nickname
                            };
                        }
                    }
                }

                return result;
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            if (cookies == null || !cookies.Any())
                return ;

            (this as IAuthService).GetUser(cookies)
                .ContinueWith(t =>
                {
                    // A faulted lookup leaves the session unchanged. A lookup that completes
                    // without finding a user still stores null as LoginUser, together with the
                    // cookies.
                    if (t.IsFaulted) return ;
                    var session = context.Get<RoomSession>();
                    if(session == null)
                    {
                        session = new RoomSession();
                        context.Set<RoomSession>(session);
                    }
                    session.LoginUser = t.Result;
                    session.AuthCookies = cookies;

                    // Cookies are added to the session's own container one at a time, and any pair
                    // the container rejects is skipped silently, so one bad cookie does not stop
                    // the rest.
                    foreach(var pair in session.AuthCookies)
                    {
                        try
                        {
                            session.AuthCookieContainer.Add(uri, new System.Net.Cookie(pair.Key, pair.Value));
                        }catch
                        {}
                    }
                });
        }
    }
}
