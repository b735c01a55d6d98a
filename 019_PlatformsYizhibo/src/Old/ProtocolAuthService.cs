/*
 * Checks a set of login cookies against the Yizhibo site and stores the resulting user and cookies
 * in the room's session. GetUser filters the cookies and sends them on a background task to the
 * site's wallet endpoint. It builds a User only when the JSON reply has result 1 and a non-empty
 * memberid and nickname. SetAuth runs GetUser and, unless that faults, writes the user, the cookie
 * dictionary and a cookie container into the RoomSession held by the protocol context, creating
 * the session if needed. SendDanmu later reads that container to post comments.
 */
namespace Platforms.Yizhibo.Old
{
    using Newtonsoft.Json.Linq;
    using Platforms.Yizhibo.Model;
    using Calabash.Platform.Model;
    using Calabash.Platform.Protocol.ServerContract;
    using Calabash.Platform.Utility;
    using global::Platforms.Yizhibo;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;

    class ProtocolAuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            // Null or empty cookies return a null Task, not a task holding null; SetAuth guards
            // the same case first, so it never continues on a null task.
            if (cookies == null || !cookies.Any()) return null;
            var uri = new Uri("http://www.yizhibo.com");
            var url = "http://www.yizhibo.com/member/h5api/get_my_wallet";

            return Task.Factory.StartNew<User>(() =>
            {
                User user = null;
                var container = new CookieContainer();
                // Pairs with an empty key or value, or a comma in either, are dropped, and only
                // the rest are added under the site URI.
                cookies.Where(p => !string.IsNullOrEmpty(p.Key) && !string.IsNullOrEmpty(p.Value) && !p.Key.Contains(",") && !p.Value.Contains(",")).ToList().ForEach(p => container.Add(uri, new Cookie(p.Key, p.Value)));
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Headers.Add("UserAgent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko)  Safari/537.36");
                request.CookieContainer = container;
                // GetResponse throws on network failure or an error status; the exception faults
                // the task, which SetAuth checks through IsFaulted.
                var response = (HttpWebResponse)request.GetResponse();
                var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                var result = sr.ReadToEnd();
                response.Close();
                var jo = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(result);
                // Any result other than 1, or a missing result field, leaves user null.
                if (jo["result"] != null && jo["result"].Value<int>() == 1)
                {
                    var data = jo["data"];
                    if (data != null)
                    {
                        var id = data["memberid"] != null ? data["memberid"].Value<string>() : string.Empty;
                        var name = data["nickname"] != null ? data["nickname"].Value<string>() : string.Empty;
                        // Both fields must be non-empty; otherwise the task completes with null
                        // instead of faulting.
                        if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(name))
                        {
                            user = new User { Id = id, Name = name, NickName = name };
                        }
                    }
                }
                return user;
            });
        }
        /// <summary>
        /// Host URI under which SetAuth files every cookie, the same host GetUser sends them to.
        /// </summary>
        static Uri uri = new Uri("http://www.yizhibo.com");
        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            if (cookies == null || !cookies.Any()) return;
            (this as IAuthService).GetUser(cookies).ContinueWith(t =>
            {
                // A faulted lookup leaves the session untouched, but a lookup that completed with
                // a null user still overwrites LoginUser with null.
                if (t.IsFaulted) return;
                var session = context.Get<RoomSession>();
                if (session == null)
                {
                    session = new RoomSession();
                    // Registering the new session makes later context.Get calls return this same
                    // instance.
                    context.Set<RoomSession>(session);
                }
                session.LoginUser = t.Result;
                session.AuthCookies = cookies;
                foreach (var item in session.AuthCookies)
                {
                    try
                    {
                        // These cookies skip the filter GetUser applies; a pair the container
                        // rejects throws and is skipped by the empty catch, so the container can
                        // hold fewer cookies than AuthCookies.
                        session.AuthCookieContainer.Add(uri, new Cookie(item.Key, item.Value));
                    }
                    catch { }
                }
            });
        }
    }
}
