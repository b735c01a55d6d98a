/*
 * Fetches connection and gift data over HTTP, blocking on each call through .Result. GetEndPoint
 * reads one node address for the TCP link. GetGiftList turns the server's gift configuration into
 * Gift objects and appends one fixed extra gift.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Quarevio.Model;
using Platforms.Quarevio.Proto2;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
namespace Platforms.Quarevio.Helper
{
	static class WebRequestHelper
	{
		internal static TcpServerEndpoint GetEndPoint()
		{
			string requestUri = "http://loadsvr.show.173.com/getnode";
			// Goes through the shared client field; the reply is read as a host and a port
			// separated by a colon.
			string node = WebRequestHelper.client.GetAsync(requestUri).Result.Content.ReadAsStringAsync().Result;
			string[] parts = node.Split(new char[]
			{
				':'
			});
			if (parts.Length == 2)
			{
				return new TcpServerEndpoint
				{
					IPAddr = parts[0],
					Port = int.Parse(parts[1])
				};
			}
			return null;
		}
		internal static List<Gift> GetGiftList()
		{
			List<Gift> result;
			using (HttpClient httpClient = new HttpClient())
			{
				string requestUri = "http://www.173.com/billing/gift/configInfo";
				string json = httpClient.GetAsync(requestUri).Result.Content.ReadAsStringAsync().Result;
				JObject jObject = JsonConvert.DeserializeObject<JObject>(json);
				// If the reply has no "data" entry, the cast yields null and the foreach below
				// throws.
				JArray jArray = (JArray)jObject["data"];
				List<Gift> list = new List<Gift>();
				foreach (JToken jToken in jArray)
				{
					// Name and Nickname both come from giftName, and the icon path is appended to
					// a fixed image host. Each gift gets one 40x40 static image and one price in
					// the platform currency with RMB set to 0.1.
					list.Add(new Gift
					{
						Id = (string)jToken["giftId"],
						Name = (string)jToken["giftName"],
						Nickname = (string)jToken["giftName"],
						Images = new List<Image>
						{
							new Image
							{
								Width = 40,
								Height = 40,
								Type = ImageType.StaticPng,
								Url = "http://picture.show.173.com/" + (string)jToken["giftIcon"]
							}
						},
						Prices = new List<Money>
						{
							new Money
							{
								Current = new PlatformCurrency
								{
									Name = "妖力",
									RMB = 0.1m
								},
								Value = (decimal)jToken["price"]
							}
						},
						EffectBackgroundImages = new List<Image>()
					});
				}
				// An extra gift is added after the server's list, with a price value of 0 and no
				// Nickname or effect images set.
				list.Add(new Gift
				{
					Id = "10000",
					Name = "妖果",
					Images = new List<Image>
					{
						new Image
						{
							Width = 40,
							Height = 40,
							Type = ImageType.StaticPng,
							Url = "http://statics.173.com/images/gifts/10000.png"
						}
					},
					Prices = new List<Money>
					{
						new Money
						{
							Current = new PlatformCurrency
							{
								Name = "妖力",
								RMB = 0.1m
							},
							Value = 0m
						}
					}
				});
				result = list;
			}
			return result;
		}
		/// <summary>
		/// Shared by every GetEndPoint call for the life of the process, whereas GetGiftList
		/// creates and disposes its own client per call.
		/// </summary>
		private static HttpClient client = new HttpClient();
	}
}
