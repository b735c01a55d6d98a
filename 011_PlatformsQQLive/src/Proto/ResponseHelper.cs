/*
 * Handlers for decoded server responses that keep the RoomSession in the protocol context up to
 * date and publish events through the EventMessageService. Both login handlers end in
 * SendPreparedEvent, which reads RoomSession.room and builds the room, anchor and gift data; the
 * room JSON must be loaded before either runs, or the path lookups fail. The session-login handler
 * can bind outgoing danmu to the link that delivered it. Msgrepeaterlist opens a second TCP link.
 */
using Calabash.JavascriptEngine;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.QQ.Live.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Platforms.QQ.Live.Proto
{
	internal static class ResponseHelper
	{
		/// <summary>
		/// Authentication is reported only when the cookies hold a non-empty acf_username equal to
		/// the response's username. The user fields are stored in every case afterwards,
		/// overwriting earlier values; roomgroup is written under both roomgroup and my_roomgroup.
		/// </summary>
		private static void SessionLoginRes(Decode res, INetLink link, IProtocolContext context)
		{
			RoomSession rs = context.Get<RoomSession>();
			var cookies = rs.cookies;
			string old_username = string.Empty;
			string old_nickname = string.Empty;
			if (cookies != null)
			{
				// A missing cookie leaves the out variable null, and the IsNullOrEmpty check below
				// treats that the same as an empty name.
				cookies.TryGetValue("acf_username", out old_username);
				cookies.TryGetValue("acf_nickname", out old_nickname);
				if (!string.IsNullOrEmpty(old_username))
				{
					if (old_username == res["username"])
					{
						User user = new User { Id = old_username, NickName = old_nickname };
						context.ReportService.WriteLog(string.Format("身份验证通过: UserId={0}, UserName={1}, NickName={2}", user.Id, user.Name, user.NickName));
						context.EventMessageService.SendMessage(new AuthSuccessedMessage { Message = user });
						// Existing SendDanmuMessage handlers are removed first, so the new handler
						// becomes the one bound to this link.
						context.EventMessageService.RemoveHandler<SendDanmuMessage>();
						context.EventMessageService.OnMessage<SendDanmuMessage>(x =>
						{
							// Each outgoing message is turned into a chat request and written to
							// the same link that received this login response.
							var chatRes = RequestHelper.SendChatContent(context, x.Message);
							NetLinkHelper.SendRequest(link, chatRes.ToTcpPacket());
							context.ReportService.WriteLog("发言:" + x.Message);
						});
					}
				}
			}
			rs.SetValue(RoomSession.my_uid, res.GetItemAsInt("userid"));
			rs.SetValue(RoomSession.my_username, res["username"]);
			rs.SetValue(RoomSession.my_nickname, res["nickname"]);
			rs.SetValue(RoomSession.roomgroup, res.GetItemAsInt("roomgroup"));
			rs.SetValue(RoomSession.my_roomgroup, res.GetItemAsInt("roomgroup"));
			rs.SetValue(RoomSession.pg, res.GetItemAsInt("pg"));
		}

		internal static void Frank(Decode res, INetLink link, IProtocolContext context)
		{

		}

		/// <summary>
		/// Stores weight and fans_count as ints under the DanmuHelper property keys.
		/// </summary>
		internal static void RoomInfoRes(Decode res, INetLink link, IProtocolContext context)
		{
			var weight = res.GetItemAsInt("weight");
			var fansNum = res.GetItemAsInt("fans_count");
			context.Get<RoomSession>().SetValue(DanmuHelper.Weight, weight);
			context.Get<RoomSession>().SetValue(DanmuHelper.FansNum, fansNum);
		}

		/// <summary>
		/// The response text is not read; receiving it is what triggers the prepared event.
		/// </summary>
		internal static void LoginRes(string res, INetLink link, IProtocolContext context)
		{
			SendPreparedEvent(context);
		}

		#region other
		private static void DanmuLoginRes(string res, INetLink link, IProtocolContext context)
		{
			SendPreparedEvent(context);
		}

		internal static void Setmsggroup(Decode res, INetLink link, IProtocolContext context)
		{
			var gid = res.GetItemAsInt("gid");
			// The group id is kept under my_gid.
			context.Get<RoomSession>().SetValue(RoomSession.my_gid, gid);
		} 
		#endregion

		/// <summary>
		/// Nothing happens if a link with the danmu name already exists or the list is empty, so at
		/// most one such link is created this way.
		/// </summary>
		internal static void Msgrepeaterlist(Decode res, INetLink link, IProtocolContext context)
		{
			if (context.ProtocolLink.NetLinks.Any(p => p.Name == ProtocolMessageHandler.DanmuLinkName))
				return;
			var rid = res.GetItemAsInt("rid");
			var gpListStr = res["list"];
			if (string.IsNullOrEmpty(gpListStr))
				return;
			// The list is parsed into a Decode, each value is parsed again, and one server entry
			// is chosen at random.
			var gpList = Decode.Parse(gpListStr)
				.Select(p => Decode.Parse(p.Value)).Random();
			var nrs = gpList.GetItemAsInt("nr");
			var gpIP = gpList["ip"];
			var gpPort = gpList.GetItemAsInt("port");
			// The host is resolved through DNS and one of its addresses is picked at random.
			var ip = Dns.GetHostAddresses(gpIP).Random().ToString();
			// The link uses a 45 heartbeat setting with an empty callback and is registered with
			// ProtocolLink so the protocol manages it.
			var link2 = context.NetLinkFactory.CreateTcpLink(ProtocolMessageHandler.DanmuLinkName, new TcpServerEndpoint { IPAddr = ip, Port = gpPort }, context, new NetLinkHeartbeat(45, (l, c) =>
				{
				}));
			link2.OnOpen += (sender, args) =>
			{
			};
			context.ProtocolLink.AddNetLink(link2);
		}

		#region 房间礼物列表
		/// <summary>
		/// Reads the giftInfo and then the propInfo arrays from the room JSON and turns each item
		/// into a Gift. Type "1" gets an empty price list; any other type is priced at pc/100 in
		/// the default currency, so pc 600 gives 6.00. The 90x90 icon and the 336x35 effect
		/// background are set only when himg and bimg are present.
		/// </summary>
		private static List<Gift> GetGiftList(IProtocolContext context, params object[] param)
		{
			var roomSession = context.Get<RoomSession>();
			var gifts = new List<Gift>();
			// Only the last path segment is checked for null; every earlier segment must exist in
			// the room JSON.
			if (roomSession.room["props"]["initialState"]["gifts"]["allGifts"]["giftInfo"] != null)
			{
				var giftInfo = JsonConvert.DeserializeObject<JArray>(roomSession.room["props"]["initialState"]["gifts"]["allGifts"]["giftInfo"].ToString());
				foreach (var item in giftInfo)
				{
					var id = item["giftId"];
					var gift = new Gift()
					{
						Id = item["giftId"].ToString(),
						Name = item["name"].ToString(),
						Nickname = item["name"].ToString(),
						Prices = item["type"].Value<string>() == "1" ? new List<Money>()
											  : new List<Money>() { new Money() { Current = context.Descriptor.DefaultCurrency, Value = item["pc"].Value<int>() / 100M} }
					};
					if (item["himg"] != null)
					{
						gift.Images = new List<Image> { new Image() { Width = 90, Height = 90, Type = ImageType.Download, Url = item["himg"].ToString() } };
					}
					if (item["bimg"] != null)
					{
						gift.EffectBackgroundImages = new List<Image>()
					{
						new Image() { Width=336, Height = 35, Type = ImageType.Download, Url = item["bimg"].ToString() }
                    };
					}
					gifts.Add(gift);
				}
			}
			if (roomSession.room["props"]["initialState"]["gifts"]["allGifts"]["propInfo"] != null)
			{
				var giftInfo = JsonConvert.DeserializeObject<JArray>(roomSession.room["props"]["initialState"]["gifts"]["allGifts"]["propInfo"].ToString());
				foreach (var item in giftInfo)
				{
					var id = item["giftId"];
					var gift = new Gift()
					{
						Id = item["giftId"].ToString(),
						Name = item["name"].ToString(),
						Nickname = item["name"].ToString(),
						Prices = item["type"].Value<string>() == "1" ? new List<Money>()
											  : new List<Money>() { new Money() { Current = context.Descriptor.DefaultCurrency, Value = item["pc"].Value<int>() / 100M } }
					};
					if (item["himg"] != null)
					{
						gift.Images = new List<Image> { new Image() { Width = 90, Height = 90, Type = ImageType.Download, Url = item["himg"].ToString() } };
					}
					if (item["bimg"] != null)
					{
						gift.EffectBackgroundImages = new List<Image>()
					{
						new Image() { Width=336, Height = 35, Type = ImageType.Download, Url = item["bimg"].ToString() }
                    };
					}
					gifts.Add(gift);
				}
			}
			// Grouping by Id keeps the last item for each id, so a propInfo entry replaces a
			// giftInfo entry with the same id. The groups stay in the order their ids first
			// appeared.
			var r = gifts.GroupBy(p => p.Id).Select(p => p.Last()).ToList();
			return r;
		}

		/// <summary>
		/// Downloads a gift template by id and evaluates it as script. The downloaded text becomes
		/// the return expression of JsCallBack, with DYConfigCallback defined to pass its argument
		/// to jsonify, so a template that calls DYConfigCallback yields a JSON string.
		/// </summary>
		internal static List<Gift> GetRoomGiftList(string giftTempId, PlatformDescriptor descriptor)
		{
			var gifts = new List<Gift>();
			using (HttpClient hc = new HttpClient())
			{
				// The calls block on .Result, so the caller's thread waits for both the request
				// and the body read.
				var jsonHtml = hc.GetAsync("https://webconf.douyucdn.cn//resource/common/gift/gift_template/" + giftTempId + ".json").Result.Content.ReadAsStringAsync().Result;
				var html = JavascriptHelper.CommonFunction + "function JsCallBack() { " +
								"function DYConfigCallback(e){ return jsonify(e);} " +
								$"return {jsonHtml};" +
								"}";
				using (ICalabashScriptEngine ici = JavascriptEngineHelper.Create())
				{
					var json = ici.CallFunction<string>(html, "JsCallBack");
					var jobj = JsonConvert.DeserializeObject<JObject>(json);
					var data = jobj.GetValue("data");
					// Every entry in data must have id, name, type, himg and pc_full_bg_icon, and
					// also pc unless type is "1".
					foreach (var model in data)
					{
						var gift = new Gift()
						{
							Id = model["id"].Value<string>(),
							Name = model["name"].Value<string>(),
							Nickname = model["name"].Value<string>(),
							Prices = model["type"].Value<string>() == "1" ? new List<Money>()
									  : new List<Money>() { new Money() { Current = descriptor.DefaultCurrency, Value = model["pc"].Value<int>() / 100M } }
						};
						gift.Images = new List<Image> {
							new Image() { Url = model["himg"].Value<string>(), Width = 90, Height = 90, Type = ImageType.Download}
						};
						// Unlike the room-JSON gifts, this background is 336x50 and of type Local.
						gift.EffectBackgroundImages = new List<Image> {
							new Image() { Url = model["pc_full_bg_icon"].Value<string>(), Width = 336, Height = 50, Type = ImageType.Local}
						};
						gifts.Add(gift);
					}
				}
			}
			return gifts;
		}
		#endregion

		/// <summary>
		/// Reads the room id, name, owner, fans, hot value and owner weight from room_info as
		/// strings. It then gets the gift list through DanmuHelper, passing GetGiftList as the
		/// loader, and sends a ProtocolPreparedMessage.
		/// </summary>
		private static void SendPreparedEvent(this IProtocolContext context)
		{
			var roomSession = context.Get<RoomSession>();
			var id = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["room_id"].Value<string>();
			var name = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["room_name"].Value<string>();
			var owner_uid = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["owner_uid"].Value<string>();
			var nickname = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["nickname"].Value<string>();
			var fanscount = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["fans"].Value<string>();
			var hotnum = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["room_hotv"].Value<string>();
			var weight = roomSession.room["props"]["initialState"]["roomInfo"]["roomInfo"]["room_info"]["owner_weight"].Value<string>();
			var giftList = Calabash.Platform.Utility.DanmuHelper.GetGiftList(context, id, GetGiftList, false);
			context.EventMessageService.SendMessage(new ProtocolPreparedMessage
			{
				Message = new ProtocolPreparedEventArgs
				{
					RoomInfo = new Room { Id = id, Name = name, Title = name, Properties = new List<string> { DanmuHelper.UserCount } },
					AnchorInfo = new Anchor { Id = owner_uid, Name = nickname, NickName = nickname, Role = UserRole.Anchor, Titles = new List<UserTitle>(), Properties = new List<string> { DanmuHelper.Weight, DanmuHelper.FansNum } },
					Faces = context.Descriptor.FaceList,
					Gifts = giftList,
					Grades = context.Descriptor.GradeList,
					Titles = context.Descriptor.Titles,
					DanmuConfigure = new DanmuConfigure
					{
						ActionMap = context.Descriptor.ActionMap,
						FaceTagStartWith = context.Descriptor.FaceTagStartWith,
						Template = context.Descriptor.Template
					}
				}
			});
			// Sent after the prepared message. Its values fill the properties declared there:
			// room_hotv as the room's UserCount, and owner_weight and fans as the anchor's Weight
			// and FansNum.
			context.EventMessageService.SendMessage(new PropertyValueChangedMessage
			{
				Message = new PropertyValueList {
					new PropertyValue { Owner = PropertyOwner.Room, Property = DanmuHelper.UserCount, Value = hotnum.ToString() },
					new PropertyValue { Owner = PropertyOwner.Anchor, Property = DanmuHelper.Weight, Value = weight.ToString() },
					new PropertyValue { Owner = PropertyOwner.Anchor, Property = DanmuHelper.FansNum, Value = fanscount.ToString() },
				}
			});
		}
	}
}
