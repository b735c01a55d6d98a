/*
 * Resolves the logged-in user for a set of browser cookies and stores both the user and the
 * cookies on the protocol context. GetUser turns the cookie dictionary into a cookie container and
 * posts a fixed GraphQL userInfoQuery to the live site. It then maps ownerInfo's name and kwaiId
 * into a User. SetAuth blocks on that result and puts the user, if there is one, and a freshly
 * parsed container into the context, where room initialization later reads the container back.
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
using System.Threading.Tasks;

namespace Platforms.Kuaishou
{
    internal class AuthService : IAuthService
    {
       /// <summary>
       /// Runs the request on a pool task and yields null when the reply has no data object or no
       /// ownerInfo object, such as when the cookies are not logged in.
       /// </summary>
       Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.Factory.StartNew<User>(() =>
           {
               User user = null;
               // Only ownerInfo.name and ownerInfo.kwaiId are read from the reply to this query.
               string post = "{\"operationName\":\"userInfoQuery\",\"variables\":{},\"query\":\"query userInfoQuery {\\n  kshellBalance\\n  ownerInfo {\\n    id\\n    principalId\\n    kwaiId\\n    eid\\n    originUserId\\n    avatar\\n    name\\n    description\\n    sex\\n    constellation\\n    cityName\\n    followStatus\\n    living\\n    watchingCount\\n    isNew\\n    privacy\\n    timestamp\\n    feeds {\\n      eid\\n      photoId\\n      thumbnailUrl\\n      timestamp\\n      __typename\\n    }\\n    verifiedStatus {\\n      verified\\n      description\\n      type\\n      new\\n      __typename\\n    }\\n    counts {\\n      fan\\n      follow\\n      photo\\n      liked\\n      open\\n      playback\\n      private\\n      __typename\\n    }\\n    bannedStatus {\\n      banned\\n      defriend\\n      isolate\\n      socialBanned\\n      __typename\\n    }\\n    __typename\\n  }\\n}\\n\"}";
               var handler = new HttpClientHandler()
               {
                   CookieContainer = ParseCookie(cookies)
               };
               using (HttpClient httpClient = new HttpClient(handler))
               {
                   var context = new StringContent(post);
                   // StringContent starts with a text/plain content type, so the header is
                   // replaced to send the body as JSON.
                   context.Headers.Remove("content-type");
                   context.Headers.Add("content-type", "application/json");
                   var response = httpClient.PostAsync("https://live.kuaishou.com/graphql", context).Result;
                   var result = response.Content.ReadAsStringAsync().Result;
                   Console.WriteLine(result);
                   var content = JsonConvert.DeserializeObject<JObject>(result);
                   var data = content.GetValue("data") as JObject;
                   if (data != null)
                   {
                       var ownerInfo = data.GetValue("ownerInfo") as JObject;
                       if (ownerInfo != null)
                       {

                           // The name fills both Name and NickName, and the kwaiId string becomes
                           // the user Id.
                           var name = ownerInfo.GetValue("name").Value<string>();
                           var kwaiId = ownerInfo.GetValue("kwaiId").Value<string>();
                           user = new User() { Name = name, NickName = name, Id = kwaiId };
                       }
                   }
               }
               return user;
           });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies,IProtocolContext context)
        {
            // Blocks on GetUser. A null user leaves the context without a User, which later stops
            // the auth-success message from being sent.
            var user = ((IAuthService)this).GetUser(cookies).Result;
            if (user != null)
            {
                context.Set(user);
            }
            // The container is stored even when no user was found, so room initialization still
            // reuses these cookies.
            context.Set(ParseCookie(cookies));
        }

        private CookieContainer ParseCookie(IDictionary<string, string> cookies)
        {
            CookieContainer cc = new CookieContainer();
            if (cookies != null)
            {
                foreach (var item in cookies)
                {
                    // Every cookie is scoped to the live site root, and values containing a comma
                    // are skipped. A null dictionary gives an empty container.
                    if (!item.Value.Contains(","))
                    {
                        cc.Add(new Uri("https://live.kuaishou.com/"), new Cookie(item.Key, item.Value));
                    }
                }
            }
            return cc;
        }
    }
}
