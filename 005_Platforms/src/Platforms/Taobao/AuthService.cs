/*
 * Builds a User from a cookie set by calling a remote actor endpoint with the token cookie as a
 * header. It reads uid, name and avatar_url from the actor object in the JSON reply. Without a
 * token cookie it returns a placeholder user that has only a nickname. SetAuth does nothing.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Taobao
{
	internal class AuthService : IAuthService
	{
		Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
		{
			// The work runs on a separate task and blocks on the HTTP and read results inside it.
			return Task.Factory.StartNew(() =>
			{
				if (cookies.ContainsKey("token"))
				{
					using (var http = new HttpClient())
					{
						http.DefaultRequestHeaders.Add(
							"User-Agent", "XiaoHulu");
						http.DefaultRequestHeaders.Add(
							"X-Drama-Token", cookies["token"]);
						var content = http.GetAsync("https://open.Taobao.com/drama/xiaohulu/actor").Result.Content.ReadAsStringAsync().Result;
						var jsonResult = JsonConvert.DeserializeObject<JObject>(content);
						var baseDetail = jsonResult.GetValue("actor") as JObject;

						var uid = baseDetail.GetValue("uid").Value<string>();
						var title = baseDetail.GetValue("name").Value<string>();
						var titleUrl = baseDetail.GetValue("url_token").Value<string>();
						var iconUrl = baseDetail.GetValue("avatar_url").Value<string>();

						// The actor's name fills both Name and NickName.
						return new User
						{
							Id = uid,
							Name = title,
							NickName = title,
							FaceUrl = iconUrl,
						};
					}
				}
				else return new User { NickName = "知乎" };
			});
		}

		void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
		{

		}
	}
}
