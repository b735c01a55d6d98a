/*
 * Handles decoded server replies for the session and danmu TCP links of a live room. LoginRes
 * routes a login reply by link name. On the session link it stores the user's ids in the shared
 * RoomSession, sends follow-up queries and, when the cookie user matches, enables chat sending. On
 * the danmu link it joins the message group and raises the prepared event. Msgrepeaterlist opens
 * the danmu link from a server list, and that link's open handler sends the login that later
 * returns through LoginRes. SendPreparedEvent combines the counters held in RoomSession with the
 * page data in WebData to publish the room, anchor, gifts and initial property values.
 */
using Calabash.JavascriptEngine;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Douyu.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Platforms.Douyu.Proto.Custom
{
	static class ResponseHelper
	{
		/// <summary>
		/// The cookie check decides whether chat sending is enabled. acf_username must be non-empty
		/// and equal the reply's username; otherwise no auth message is sent and no
		/// SendDanmuMessage handler is added. The session fields and follow-up requests below run
		/// in either case.
		/// </summary>
		private static void SessionLoginRes(Decode res, INetLink link, IProtocolContext context)
		{
			RoomSession session = context.Get<RoomSession>();
			var cookies = session.cookies;
			string acf_username = string.Empty;
			string acf_nickname = string.Empty;
			if (cookies != null)
			{
				// A missing cookie leaves the out variable null, which the IsNullOrEmpty check
				// treats as no logged-in user.
				cookies.TryGetValue("acf_username", out acf_username);
				cookies.TryGetValue("acf_nickname", out acf_nickname);
				if (!string.IsNullOrEmpty(acf_username) && acf_username == res["username"])
				{
					User user = new User() { Id = acf_username, NickName = acf_nickname };
					context.ReportService.WriteLog(string.Format("身份验证通过: UserId={0}, UserName={1}, NickName={2}", user.Id, user.Name, user.NickName));
					context.EventMessageService.SendMessage(new AuthSuccessedMessage() { Message = user });
					// The old SendDanmuMessage handler is removed before the new one is added. The
					// new handler turns each message into chat content and writes it as a TCP
					// packet on this session link.
					context.EventMessageService.RemoveHandler<SendDanmuMessage>();
					context.EventMessageService.OnMessage<SendDanmuMessage>(
						x =>
						{
							string content = RequestHelper.SendChatContent(context, x.Message);								  
							NetLinkHelper.SendRequest(link, content.ToTcpPacket());
						});
				}
			}
			session.SetValue<int>(RoomSession.my_uid, res.GetItemAsInt("userid"));
			session.SetValue<string>(RoomSession.my_username, res["username"]);
			session.SetValue<string>(RoomSession.my_nickname, res["nickname"]);
			// The same roomgroup value is stored under both the roomgroup and my_roomgroup keys.
			session.SetValue<int>(RoomSession.roomgroup, res.GetItemAsInt("roomgroup"));
			session.SetValue<int>(RoomSession.my_roomgroup, res.GetItemAsInt("roomgroup"));
			session.SetValue<int>(RoomSession.pg, res.GetItemAsInt("pg"));
			// The ids are stored before these requests are built, so any builder that reads them
			// from the session sees this login's values.
			NetLinkHelper.SendRequest(link, RequestHelper.QueryTaskNum(context).ToTcpPacket());
			NetLinkHelper.SendRequest(link, RequestHelper.QueryTask(context).ToTcpPacket());
			NetLinkHelper.SendRequest(link, RequestHelper.SessionLinkKeepLive(context).ToTcpPacket());
			NetLinkHelper.SendRequest(link, RequestHelper.GetNoble(context).ToTcpPacket());
			NetLinkHelper.SendRequest(link, RequestHelper.RequestRewardList(context).ToTcpPacket());
			NetLinkHelper.SendRequest(link, RequestHelper.DmodelNotify(context).ToTcpPacket());
		}

		internal static void Frank(Decode res, INetLink link, IProtocolContext context)
		{
		}

		internal static void RoomInfoRes(Decode res, INetLink link, IProtocolContext context)
		{
			// SendPreparedEvent reads these two values later and reports 0 for either one if this
			// reply has not arrived yet.
			int weight = res.GetItemAsInt("weight");
			int fans_count = res.GetItemAsInt("fans_count");                        
			context.Get<RoomSession>().SetValue<int>(DouyuDanmu.Weight, weight);
			context.Get<RoomSession>().SetValue<int>(DouyuDanmu.FansNum, fans_count);
		}

		internal static void LoginRes(Decode res, INetLink link, IProtocolContext context)
		{
			// These are two separate checks, not else-if, and a link name that matches neither
			// constant is ignored.
			if (link.Name == ProtocolMessageHandler.SessionLinkName)
				SessionLoginRes(res, link, context);

			if (link.Name == ProtocolMessageHandler.DanmuLinkName)
				DanmuLoginRes(res, link, context);
		}

		private static void DanmuLoginRes(Decode res, INetLink link, IProtocolContext context)
		{
			// The group join is sent before the prepared event, and the event is raised on every
			// danmu login reply.
			NetLinkHelper.SendRequest(link, RequestHelper.UserJoinGroup(context).ToTcpPacket());				
			
			SendPreparedEvent(context);
		}

		internal static void Setmsggroup(Decode res, INetLink link, IProtocolContext context)
		{
			int gid = res.GetItemAsInt("gid");
			context.Get<RoomSession>().SetValue<int>(RoomSession.my_gid, gid);
		}

		internal static void Msgrepeaterlist(Decode res, INetLink link, IProtocolContext context)
		{
			// Only one danmu link is ever added: once a link with that name exists, later server
			// lists are ignored.
			if (context.ProtocolLink.NetLinks.Any(p => p.Name == ProtocolMessageHandler.DanmuLinkName))
				return;
			
			int rid = res.GetItemAsInt("rid");
			string iplist = res["iplist"];
			// The server list is read from iplist, falling back to list; if neither has a value,
			// no link is opened.
			if (string.IsNullOrEmpty(iplist))
			{
				iplist = res["list"];
			}
			if (string.IsNullOrEmpty(iplist))
				return;

			// Each list entry is itself an encoded record, and one record is picked at random. Its
			// host is then resolved and one of the returned addresses is also picked at random.
			Decode info = Decode.Parse(iplist).Select(p => Decode.Parse(p.Value)).Random();

			int resNum = info.GetItemAsInt("nr");
			string ip = info["ip"];
			int port = info.GetItemAsInt("port");
			string ipAddr = Dns.GetHostAddresses(ip).Random().ToString();

			// The heartbeat sends the danmu keepalive at interval 45, and the link logs in when it
			// opens. That login reply comes back to LoginRes under the danmu link name, which
			// leads to DanmuLoginRes.
			INetLink danmLink = context.NetLinkFactory.CreateTcpLink(ProtocolMessageHandler.DanmuLinkName,
				new TcpServerEndpoint()
				{
					IPAddr = ipAddr,
					Port = port
				}, context, new NetLinkHeartbeat(45, (l, c) => NetLinkHelper.SendRequest(l, RequestHelper.DanmuLinkKeepLive(c).ToTcpPacket())));

			danmLink.OnOpen += (sender, args) => NetLinkHelper.SendRequest(danmLink, RequestHelper.DanmuUserLogin(context).ToTcpPacket());
			context.ProtocolLink.AddNetLink(danmLink);
		}

		/// <summary>
		/// Merges gifts from three sources in order: the room's gift template, the shared prop gift
		/// config, and then the batter maps from the page data. A price is pc divided by 100 in the
		/// default currency, e.g. pc 600 gives 6, while type "1" gets an empty price list.
		/// </summary>
		static List<Gift> GetGiftList(IProtocolContext context, params object[] param)
		{
			WebData web = context.Get<WebData>();
			List<Gift> list = new List<Gift>();
			string giftTempId = web.ROOM.GetValue("giftTempId").Value<string>();
			string giftHost = web.ROOM.GetValue("giftHost").Value<string>();
			list.AddRange(GetRoomGiftList(giftTempId, context.Descriptor));

			using (HttpClient client = new HttpClient())
			{
				string giftList = client.GetAsync("https://webconf.douyucdn.cn//resource/common/prop_gift_list/prop_gift_config.json")
					.Result.Content.ReadAsStringAsync().Result;

				// The downloaded text becomes the return expression of JsCallBack, with
				// DYConfigCallback defined to return jsonify of its argument. A body that calls
				// DYConfigCallback therefore evaluates to a JSON string.
				string script = JavascriptHelper.CommonFunction + @"function JsCallBack() { 
									function DYConfigCallback(e){ return jsonify(e);} 
									return " + giftList + ";}";

				using (var engine = JavascriptEngineHelper.Create())
				{
					var result = engine.CallFunction<string>(script, "JsCallBack");
					JObject jobj = JsonConvert.DeserializeObject<JObject>(result);
					JObject data = jobj.GetValue("data").Value<JObject>();
					// Here data is an object keyed by gift id, unlike the template's array, so
					// each key supplies the Id.
					foreach (var pair in data)
					{
						string id = pair.Key;
						var value = pair.Value.Value<JObject>();
						var gift = new Gift()
						{
							Id = id,
							Name = value["name"].Value<string>(),
							Nickname = value["name"].Value<string>(),							
							Prices = value["type"].Value<string>() != "1" ? new List<Money>()
							{
								new Money()
								{
									Current = context.Descriptor.DefaultCurrency,
									Value = (decimal)value["pc"].Value<int>() / 100
								}
							} : new List<Money>(),
						};
						gift.Images = new List<Image>()
							{ new Image { Url = value["himg"].Value<string>(), Width = 90, Height = 90, Type = ImageType.Static } };
						gift.EffectBackgroundImages = new List<Image>()
						{new Image() { Url = value["pc_full_bg_icon"].Value<string>(), Width = 336, Height = 50, Type = ImageType.BackgroundStatic}};
						list.Add(gift);
					}
				}
			}

			// Both batter maps must be present, or neither one is read. Entries from these maps
			// carry no images.
			if (web.ROOM.GetValue("giftBatterConfig") != null && web.ROOM.GetValue("propBatterConfig") != null)
			{
				JObject giftBatter = web.ROOM.GetValue("giftBatterConfig").Value<JObject>();
				JObject propBatter = web.ROOM.GetValue("propBatterConfig").Value<JObject>();
				foreach (var pair in giftBatter)
				{
					string id = pair.Key;
					var value = pair.Value as JObject;
					var gift = new Gift()
					{
						Id = id,
						Name = value["name"].Value<string>(),
						Nickname = value["name"].Value<string>(),
						Prices = value["type"].Value<string>() != "1" ? new List<Money>()
						{
							new Money()
							{
								Current = context.Descriptor.DefaultCurrency,
								Value = (decimal)value["pc"].Value<int>() / 100
							}
						} : new List<Money>(),
					};
					list.Add(gift);
				}

				foreach (var pair in propBatter)
				{
					string id = pair.Key;
					var value = pair.Value as JObject;
					var gift = new Gift()
					{
						Id = id,
						Name = value["name"].Value<string>(),
						Nickname = value["name"].Value<string>(),
						Prices = value["type"].Value<string>() != "1" ? new List<Money>()
						{
							new Money()
							{
								Current = context.Descriptor.DefaultCurrency,
								Value = (decimal)value["pc"].Value<int>() / 100
							}
						} : new List<Money>(),
					};
					list.Add(gift);
				}
			}

			// Deduplicates by Id and keeps the last occurrence, so a later source wins. An id
			// found in both the template and giftBatterConfig ends up as the batter entry, without
			// images.
			List<Gift> arr = list.GroupBy(p => p.Id).Select(p => p.Last()).ToList();

			return arr;
		}

		/// <summary>
		/// Fetches the room's gift template by giftTempId and evaluates it the same way, but here
		/// data is an array whose items carry their own id. Image sizes are fixed at 90x90 for the
		/// icon and 336x50 for the effect background.
		/// </summary>
		internal static List<Gift> GetRoomGiftList(string giftTempId, PlatformDescriptor descriptor)
		{
			List<Gift> list = new List<Gift>();
			using (HttpClient client = new HttpClient())
			{
				string tempJson = client.GetAsync("https://webconf.douyucdn.cn//resource/common/gift/gift_template/" + giftTempId + ".json")
					.Result.Content.ReadAsStringAsync().Result;

				string script = JavascriptHelper.CommonFunction + @"function JsCallBack() { 
									function DYConfigCallback(e){ return jsonify(e);} 
									return " + tempJson + ";}";

				using (var engine = JavascriptEngineHelper.Create())
				{
					var result = engine.CallFunction<string>(script, "JsCallBack");
					JObject jobj = JsonConvert.DeserializeObject<JObject>(result);
					JToken data = jobj.GetValue("data");
					foreach (var pair in data)
					{
						JToken value = pair;

						var gift = new Gift()
						{
							Id = value["id"].Value<string>(),
							Name = value["name"].Value<string>(),
							Nickname = value["name"].Value<string>(),							
							Prices = value["type"].Value<string>() != "1" ? new List<Money>()
							{
								new Money()
								{
									Current = descriptor.DefaultCurrency,
									Value = (decimal)value["pc"].Value<int>() / 100
								}
							} : new List<Money>(),
						};
						gift.Images = new List<Image>()
							{ new Image() { Url = value["himg"].Value<string>(), Width = 90, Height = 90, Type = ImageType.Static } };
						gift.EffectBackgroundImages = new List<Image>()
						{new Image() { Url = value["pc_full_bg_icon"].Value<string>(), Width = 336, Height = 50, Type = ImageType.BackgroundStatic}};						
						list.Add(gift);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Reads room_id, room_name, owner_uid, owner_name and levelInfo.level from ROOM, then
		/// publishes room and anchor details with the gift list and descriptor data.
		/// </summary>
		static void SendPreparedEvent(this IProtocolContext context)
		{
			WebData web = context.Get<WebData>();
			string rid = web.ROOM.GetValue("room_id").Value<string>();
			string room_name = web.ROOM.GetValue("room_name").Value<string>();
			string owner_uid = web.ROOM.GetValue("owner_uid").Value<string>();
			string owner_name = web.ROOM.GetValue("owner_name").Value<string>();
			int owner_level = web.ROOM.GetValue("levelInfo").Value<JObject>().GetValue("level").Value<int>();
			var gift_list = DanmuHelper.GetGiftList(context, rid, GetGiftList);
			context.EventMessageService.SendMessage(
				new ProtocolPreparedMessage()
				{
					Message = new ProtocolPreparedEventArgs()
					{
						RoomInfo = new Room()
						{
							Id = rid,
							Name = room_name,
							Title = room_name,
							Properties = new List<string>() { DouyuDanmu.UserCount }
						},
						AnchorInfo = new Anchor()
						{
							Id = owner_uid,
							Name = owner_name,
							NickName = owner_name,
							Role = UserRole.Anchor,
							Titles = new List<UserTitle>(),							
							Properties = new List<string>() { DouyuDanmu.Weight, DouyuDanmu.FansNum },
						},						
						Faces = context.Descriptor.FaceList,
						Gifts = gift_list,
						Grades = context.Descriptor.GradeList,
						Titles = context.Descriptor.Titles,
						DanmuConfigure = new DanmuConfigure()
						{
							ActionMap = context.Descriptor.ActionMap,
							FaceTagStartWith = context.Descriptor.FaceTagStartWith,
							Template = context.Descriptor.Template,
						}
					}
				});

			#region 发送初始属性值
			// Any counter no reply has set yet is read as 0, because Get<int> returns the default
			// for a missing key. Each value is sent as a string, with a Room or Anchor owner
			// matching the property lists declared above.
			RoomSession session = context.Get<RoomSession>();
			int user_count = session.Get<int>(DouyuDanmu.UserCount);
			int weight = session.Get<int>(DouyuDanmu.Weight);
			int fans_count = session.Get<int>(DouyuDanmu.FansNum);
			int noble_online_count = session.Get<int>(DouyuDanmu.NobleOnlieCount);
			context.EventMessageService.SendMessage(
				new PropertyValueChangedMessage()
				{
					Message = new PropertyValueList()
					{
						new PropertyValue()
						{
							Owner = PropertyOwner.Room,
							Property = DouyuDanmu.UserCount,
							Value = user_count.ToString()
						},
						new PropertyValue()
						{
							Owner = PropertyOwner.Anchor,
							Property = DouyuDanmu.Weight,
							Value = weight.ToString()
						},
						new PropertyValue()
						{
							Owner = PropertyOwner.Anchor,
							Property = DouyuDanmu.FansNum,
							Value = fans_count.ToString()
						},
						new PropertyValue()
						{
							Owner = PropertyOwner.Room,
							Property = DouyuDanmu.NobleOnlieCount,
							Value = noble_online_count.ToString()
						},
					}
				});
			#endregion
		}
	}
}
