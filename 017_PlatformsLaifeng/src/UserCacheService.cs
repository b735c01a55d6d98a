/*
 * Looks up a user's profile from a remote card endpoint and returns the avatar URL, keeping
 * fetched profiles in a static cache shared by all callers. GetUserFaceUrl asks the cache for a
 * uid. The cache is built with GetUser as its loader, which makes a blocking HTTP GET, parses the
 * JSON envelope and returns the data only when its code is 0. Callers get an empty string rather
 * than null when no profile is found.
 */
using Calabash.Platform.Utility;
namespace Platforms.Laifeng
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using System.Net.Http;

	internal static class UserCacheService
	{
		private static readonly ConcurrentCacheService<string, UserInfo> cacheService;
		static UserCacheService()
		{
			// GetUser is passed in as the loader, so profile fetches go through the cache rather
			// than being made directly.
			cacheService = new ConcurrentCacheService<string, UserInfo>(GetUser, 5);
		}

		/// <summary>
		/// The cookies argument is never read. The result is null whenever the server's code is
		/// anything but 0.
		/// </summary>
		private static UserInfo GetUser(string uid, IDictionary<string, string> cookies)
		{
			UserInfo user = null;
			// The uid is inserted as-is, without URL encoding, and the second query value comes
			// from the current local time.
			string url = string.Format("http://v.laifeng.com/room/65513/card?userId={0}&_={1}", uid, LaifenDanmu.ToTimeSpan(DateTime.Now));
			using (HttpClient client = new HttpClient())
			{
				// Both the request and the body read block on .Result, so the caller's thread
				// waits for the network round trip.
				string s = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
				var response = JsonConvert.DeserializeObject<Response>(s);
				if (response.response.code == 0)
					user = response.response.data;
			}
			return user;
		}

		internal static string GetUserFaceUrl(string uid)
		{
			string url = string.Empty;
			// Null is passed for cookies, which GetUser ignores.
			var user = cacheService.Get(uid, null);
			if (user != null)
				url = user.faceUrl;
			return url;
		}

		/// <summary>
		/// These three classes mirror the JSON envelope {response:{code,data,msg}}, and only
		/// faceUrl is read anywhere in this class.
		/// </summary>
		class Response
		{
			[JsonProperty("response")]
			internal JsonResult response;
		}

		class JsonResult
		{
			[JsonProperty("code")]
			internal int code;
			[JsonProperty("data")]
			internal UserInfo data;
			[JsonProperty("msg")]
			internal string msg;
		}

		class UserInfo
		{
			[JsonProperty("userId")]
			internal string userId;
			[JsonProperty("nickName")]
			internal string nickName;
			[JsonProperty("faceUrl")]
			internal string faceUrl;
			[JsonProperty("level")]
			internal int level;
			[JsonProperty("anchorLevel")]
			internal int anchorLevel;
			[JsonProperty("userLevel")]
			internal int userLevel;
			[JsonProperty("signature")]
			internal string signature;
			[JsonProperty("kickout")]
			internal int kickout;
			[JsonProperty("canKickout")]
			internal bool canKickout;
			[JsonProperty("banspeak")]
			internal int banspeak;
			[JsonProperty("canBanspeak")]
			internal bool canBanspeak;
			[JsonProperty("canUnBanspeak")]
			internal bool canUnBanspeak;
			[JsonProperty("canPromote")]
			internal bool canPromote;
			[JsonProperty("canDegrade")]
			internal bool canDegrade;
			[JsonProperty("manager")]
			internal int manager;
			[JsonProperty("role")]
			internal int role;
			[JsonProperty("n_banspeak")]
			internal bool n_banspeak;
			[JsonProperty("n_kickout")]
			internal bool n_kickout;
			[JsonProperty("globalKickout")]
			internal int globalKickout;
			[JsonProperty("roomId")]
			internal int roomId;
			[JsonProperty("gender")]
			internal int gender;
			[JsonProperty("fansNum")]
			internal int fansNum;
			[JsonProperty("starNum")]
			internal int starNum;
			[JsonProperty("city")]
			internal string city;
			[JsonProperty("showLocation")]
			internal bool showLocation;
			[JsonProperty("saint")]
			internal int saint;
			[JsonProperty("canGlobalKickout")]
			internal bool canGlobalKickout;
			[JsonProperty("isFan")]
			internal bool isFan;
			[JsonProperty("anchor")]
			internal bool anchor;
			[JsonProperty("gf")]
			internal bool gf;
			[JsonProperty("self")]
			internal bool self;
		}
	}
}
