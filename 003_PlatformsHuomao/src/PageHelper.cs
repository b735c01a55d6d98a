/*
 * Scrapes a streaming site's room page and gift endpoint into platform model objects.
 * GetRoomHtmlPage downloads the room HTML, and Parse picks one of two page layouts by looking for
 * "channelOneInfo", runs the matching inline script in a JavaScript engine and reads the ids back
 * as JSON. GetGiftList needs the Rid that Parse sets, because every gift request is keyed by it.
 * Network calls block on their tasks, so callers wait synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Calabash.JavascriptEngine;
using Calabash.Platform.Model;
using Calabash.Platform.Utility;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Platforms.Huomao
{
	static class PageHelper
	{
		internal static string GetRoomHtmlPage(string roomId)
		{
			using (var client = new HttpClient())
				return client.GetAsync("https://www.huomao.com/" + roomId).Result.Content.ReadAsStringAsync().Result;
		}

		internal static RoomInfo Parse(this string page)
		{
			var roomInfo = new RoomInfo();
			// Pages that declare channelOneInfo also yield the audience count, room name and
			// anchor name, while the other layout yields only the two ids.
			if (page.Contains("channelOneInfo"))
			{
				var htmlDocument = new HtmlDocument();
				htmlDocument.LoadHtml(page);
				var script = htmlDocument.DocumentNode.SelectNodes("//script").Where(p => !string.IsNullOrEmpty(p.InnerHtml) && p.InnerHtml.Contains("var channelOneInfo")).FirstOrDefault();
				// The script runs inside a function that predeclares thisuid and channel_id and
				// stubs document as an empty object, so those names resolve in the engine.
				// channel_id falls back to cid when it stays falsy, for example 0.
				var js = JavascriptHelper.CommonFunction + "function my_js_call(){ var thisuid,channel_id=0;document={};" + script.InnerHtml + " ;return jsonify({channel_id:channel_id || cid,uid:uid,channelOneInfo:channelOneInfo});};";
				using (var scriptEngine = JavascriptEngineHelper.Create())
				{
					var result = JsonConvert.DeserializeObject<dynamic>(scriptEngine.CallFunction<string>(js, "my_js_call"));
					int subscribe = 0;
					// A missing or non-numeric audienceNumber leaves subscribe at 0.
					int.TryParse(Convert.ToString(result.channelOneInfo.audienceNumber), out subscribe);
					roomInfo = new RoomInfo
					{
						Uid = result.uid,
						Rid = result.channel_id,
						Subscribe = subscribe,
						RoomName = result.channelOneInfo.channel,
                        AnchorName = result.channelOneInfo.nickname
					};
				}
			}
			else
			{
				var htmlDocument = new HtmlDocument();
				htmlDocument.LoadHtml(page);
				var script = htmlDocument.DocumentNode.SelectNodes("//script").Where(p => !string.IsNullOrEmpty(p.InnerHtml) && p.InnerHtml.Contains("var chatconfig")).FirstOrDefault();
				var js = JavascriptHelper.CommonFunction + @"function my_call_js(){ " + script.InnerHtml.Replace("var chatconfig", "/*") + @"*/ return jsonify({channel_id:cid,uid:uid});}; ";
				using (var scriptEngine = JavascriptEngineHelper.Create())
				{
					var result = JsonConvert.DeserializeObject<JObject>(scriptEngine.CallFunction<string>(js, "my_call_js"));
					roomInfo = new RoomInfo
					{
						Uid = result["uid"].Value<int>(),
						Rid = result["channel_id"].Value<int>()
					};
				}
			}
			return roomInfo;
		}

		/// <summary>
		/// 获取礼物列表
		/// </summary>
		internal static List<Gift> GetGiftList(RoomInfo roomInfo, PlatformDescriptor descriptor)
		{
			var giftList = new List<Gift>();
			//基础礼物
			giftList.Add(new Gift { Id = "beans", Name = "仙豆", Nickname = "仙豆" });

			using (var client = new HttpClient())
			{
				// Labels "0" and "1" are fetched in order into the same list, so the first
				// occurrence of an id wins.
				GetGiftLit(client, "0", giftList, roomInfo, descriptor);
				GetGiftLit(client, "1", giftList, roomInfo, descriptor);
			}

			return giftList;
		}

		private static void GetGiftLit(HttpClient client, string lable, List<Gift> giftList, RoomInfo roomInfo, PlatformDescriptor descriptor)
		{
			var json = client.GetAsync("https://www.huomao.com/ajax/getNewGift?cid=" + roomInfo.Rid + "&face_label=" + lable + "&cache_time=" + GetTime()).Result.Content.ReadAsStringAsync().Result;
			var jo = JsonConvert.DeserializeObject<JObject>(json);
			// A response without data or giftInfo adds nothing.
			var giftInfos = jo["data"] == null || jo["data"]["giftInfo"] == null ? null : jo["data"]["giftInfo"].Value<JArray>();
			if (giftInfos != null)
				foreach (JObject item in giftInfos)
				{
					//重复跳过
					if (giftList.FirstOrDefault(x => x.Id == item.GetValue("id").Value<string>()) != null)
						continue;

					var gift = new Gift
					{
						Id = item.GetValue("id").Value<string>(),
						Name = item.GetValue("name").Value<string>(),
						Nickname = item.GetValue("name").Value<string>(),
						Images = new List<Calabash.Platform.Model.Image> { new Calabash.Platform.Model.Image { Url = "https://www.huomao.com" + item.GetValue("img").Value<string>(), Type = ImageType.Normal }, new Calabash.Platform.Model.Image { Url = "https://www.huomao.com" + item.GetValue("img_gif").Value<string>(), Type = ImageType.Dynamic } },
						Prices = new List<Money> { new Money { Current = descriptor.DefaultCurrency, Value = item.GetValue("price").Value<decimal>() } },
						EffectBackgroundImages = new List<Calabash.Platform.Model.Image>()
					};
					//连击图
					if (item.GetValue("lianji_hf") != null)
					{
						gift.EffectBackgroundImages.Add(new Calabash.Platform.Model.Image { Url = "https://www.huomao.com" + item.GetValue("lianji_hf").Value<string>(), Type = ImageType.Normal });
					}
					giftList.Add(gift);
				}

		}

		static string GetTime()
		{
			// Whole minutes since the Unix epoch, read from the local clock and truncated by the
			// cast, so 90.7 minutes becomes "90". The value changes at most once a minute.
			var time = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMinutes;
			return time.ToString();
		}
	}
}
