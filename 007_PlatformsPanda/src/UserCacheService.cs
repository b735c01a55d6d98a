/*
 * Resolves user avatar URLs by user id through a ConcurrentCacheService whose loader fetches the
 * user-info endpoint over HTTP. GetUserFaceUrl is the only entry point; it asks the cache and
 * normalizes blank results to an empty string.
 */
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;


namespace Platforms.Panda
{
    internal static class UserCacheService
    {
        private static readonly ConcurrentCacheService<string, string> cacheService;

        static UserCacheService()
        {
            // GetFace is passed as the loader callback that the cache service calls to produce a
            // value for an id.
            cacheService = new ConcurrentCacheService<string, string>(GetFace, 5);
        }

        /// <summary>
        /// Blocks on the HTTP call and the body read through .Result, with a 15-second timeout. It
        /// returns the "avatar" string from the response's "data" object. If the JSON is null, data
        /// is missing, or the avatar is empty, it throws instead of returning.
        /// </summary>
        private static String GetFace(String uid, IDictionary<String, String> cookies)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromSeconds(15);
                var json = httpClient.GetAsync("https://web.api.xingyan.panda.tv/user/userinfo?rid=" + uid).Result.Content.ReadAsStringAsync().Result;
                var jObj = JsonConvert.DeserializeObject<JObject>(json);
                if (jObj != null)
                {
                    var dataObj = (jObj.GetValue("data") as JObject);
                    if (dataObj != null)
                    {
                        var face = dataObj.GetValue("avatar").Value<String>();
                        if (!String.IsNullOrEmpty(face))
                        {
                            return face;
                        }
                    }
                }
            }
            // Reached on every path that did not return an avatar.
            throw new Exception("获取头像失败");
        }

        /// <summary>
        /// The cache lookup passes null for the cookie dictionary. A null or whitespace result is
        /// returned as String.Empty, so callers never receive null from this method.
        /// </summary>
        internal static string GetUserFaceUrl(String uid)
        {
            var ret = String.Empty;
            var face = cacheService.Get(uid, null);

            if (!String.IsNullOrWhiteSpace(face))
            {
                ret = face;
            }
            return ret;
        }
    }
}
