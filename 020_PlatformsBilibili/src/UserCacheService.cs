/*
 * Fetches a Bilibili user's profile from the live user API and exposes its avatar URL through a
 * shared cache. GetUserFaceUrl asks the static ConcurrentCacheService, which was built with
 * GetUser as its loading function. GetUser makes a blocking HTTP GET, deserialises the JSON
 * envelope and returns its data only when the code is 0.
 */
using Calabash.Platform.Utility;
using Calabash.Platform.Protocol.ServerContract;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Platforms.Bilibili {
    /// <summary>
    /// b站用户数据缓存服务
    /// </summary>
    static class UserCacheService {
        
        static readonly ConcurrentCacheService<string, UserInfo> cacheService;
        
        static UserCacheService() {
            // Passes GetUser to the cache as its loading function.
            cacheService = new ConcurrentCacheService<string, UserInfo>(GetUser, 5);
        }

        /// <summary>
        /// Blocks the calling thread on .Result for both the response and its body; the cookies
        /// argument is not added to the request.
        /// </summary>
        private static UserInfo GetUser(string uid, IDictionary<string, string> cookies) {
            UserInfo userInfo = null;
            string url = $"https://api.live.bilibili.com/user/v1/User/get?uid={uid}&platform=pc";
            using(var client = new System.Net.Http.HttpClient()){
                var json = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<JsonResult>(json);
                // Any non-zero code leaves userInfo null, so the caller gets no profile.
                if(result.code == 0) {
                    userInfo = result.data;
                }
                return userInfo;
            }
        }

        internal static string GetUserFaceUrl(string uid) {
            var face = string.Empty;
            // Passes null for the cookies; an empty string comes back when no profile is returned.
            var userInfo = cacheService.Get(uid, null);
            if(userInfo != null){
                face = userInfo.face;
            }
            return face;
        }

        /// <summary>
        /// Response envelope: code 0 marks success, and data then carries the profile.
        /// </summary>
        private class JsonResult {
            [JsonPropertyAttribute("code")]
            internal int code;
            [JsonPropertyAttribute("data")]
            internal UserInfo data;
            [JsonPropertyAttribute("message")]
            internal string message;
            [JsonPropertyAttribute("msg")]
            internal string msg;
        }

        /// <summary>
        /// Only face is read in this class; every other field is deserialised as a string.
        /// </summary>
        private class UserInfo
        {
            [JsonPropertyAttribute("face")]
            internal string face;
            [JsonPropertyAttribute("identification")]
            internal string identification;
            [JsonPropertyAttribute("mobile_verify")]
            internal string mobile_verify;
            [JsonPropertyAttribute("uid")]
            internal string uid;
            [JsonPropertyAttribute("uname")]
            internal string uname;
            [JsonPropertyAttribute("platform_user_level")]
            internal string platform_user_level;
            [JsonPropertyAttribute("rank")]
            internal string rank;
        }
    }
}
