/*
 * Looks up user profiles by uid through the site's JSON user endpoint, caches them, and returns a
 * user's avatar URL. GetUserFaceUrl asks the shared ConcurrentCacheService, whose loader delegate
 * calls GetUser with the same uid and cookies. GetUser copies the cookies into a container bound
 * to the site's base Uri and performs a blocking GET. It yields the data object only when the
 * response code is 0. The static constructor assigns the base Uri before creating the cache
 * because the loader reads it.
 */
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Platforms.Zhanqi
{
    static class UserCacheService
    {
        private static readonly ConcurrentCacheService<string, UserInfo> cacheService;

        static UserCacheService()
        {
            uri = new Uri("https://www.zhanqi.tv/");
            cacheService = new ConcurrentCacheService<string, UserInfo>(
                (uid, cookies) => GetUser(uid, cookies), 5
                );
        }

        
        private static Uri uri;
        /// <summary>
        /// Returns null when the response code is non-zero. Request and JSON failures are not
        /// caught here and propagate out of this method.
        /// </summary>
        private static UserInfo GetUser(string uid,IDictionary<string,string> cookies)
        {
            UserInfo result = null;
            var url = $"https://www.zhanqi.tv/api/im/v2.1/user/get?uid={uid}";
            CookieContainer cc = new CookieContainer();
            if (cookies != null)
            {
                foreach (var item in cookies)
                {
                    // A cookie that the Cookie class or the container rejects, such as one whose
                    // name has invalid characters, is skipped on its own, so one bad entry does
                    // not stop the rest from being added.
                    try
                    {
                        cc.Add(uri, new Cookie(item.Key, item.Value));
                    }
                    catch
                    {
                    }
                }
            }
            var httpClientHandler = new HttpClientHandler() { CookieContainer = cc };
            using (HttpClient httpClient = new HttpClient(httpClientHandler))
            {
                var content = httpClient.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                var jsonResult = JsonConvert.DeserializeObject<JsonResult>(content);
                if (jsonResult.code == 0)
                {
                    result = jsonResult.data;
                }
            }
            return result;
            
        }
        internal static string GetUserFaceUrl(string uid, IDictionary<string, string> cookies)
        {
            // Without cookies no lookup is attempted. An empty string is returned in that case,
            // and also when the loader yields no user.
            if (cookies == null || !cookies.Any()) return string.Empty;
            string result = string.Empty;
            var user = cacheService.Get(uid, cookies);
            if (user != null)
            {
                string faceUrl = user.icon_url;
                // Avatar URLs that start with the img2 host prefix get a "-big" suffix, so an
                // icon_url ending in "abc.jpg" becomes "abc.jpg-big". URLs on other hosts are
                // returned unchanged.
                if (faceUrl.StartsWith("https://img2"))
                {
                    faceUrl += "-big";
                }
                result = faceUrl;
            }
            return result;
        }
        /// <summary>
        /// Shape of the endpoint's JSON envelope. Only code and data are read.
        /// </summary>
        private class JsonResult
        {
            [JsonProperty("code")]
            internal int code;
            [JsonProperty("data")]
            internal UserInfo data;
            [JsonProperty("message")]
            internal string message;
        }
        private class UserInfo
        {
            [JsonProperty("userid")]
            internal string userid;
            [JsonProperty("icon_url")]
            internal string icon_url;
            [JsonProperty("nick")]
            internal string nick;
        }
    }
}
