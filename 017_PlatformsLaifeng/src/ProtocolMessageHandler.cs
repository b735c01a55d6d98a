/*
 * Dispatches parsed protocol messages by frame type and drives the room session over the link. On
 * the connect frame it sends an enter handshake built from the stored cookies and room data and
 * reports the login. Only when the room is live does it then send a batch of init and subscribe
 * requests. Ping frames are answered. Event frames are either the screen statistics response,
 * which rebuilds the medal tables and pushes room figures, or are converted and forwarded as danmu
 * or property lists. The LaifengData and Room objects taken from the context are the shared state.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;

namespace Platforms.Laifeng
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Keyed by the four-character frame type set by ProtocolMessageConvertor and filled once
        /// in the constructor, so Handler ignores any type not added there.
        /// </summary>
        Dictionary<string, Action<JObject, INetLink, IProtocolContext>> ProtocolHandler = new Dictionary<string, Action<JObject, INetLink, IProtocolContext>>();
        /// <summary>
        /// Builds the "5:::" enter frame from LaifengData: room id, user id and live flag from DDS,
        /// and tokens from the link cookies. Any exception, such as a missing DDS section, is
        /// logged and an empty string is returned.
        /// </summary>
        private string GetSession(IProtocolContext context)
        {
            var 握手message = string.Empty;
            try
            {
                var 菜袋 = context.Get<LaifengData>();
                var linkCookies = 菜袋.LinkCookies.Select(p => new Cookie(p.Key, p.Value)).ToList();

                var isLiving = 菜袋.DDS["baseInfo"].Value<bool>("isShowing");
                var chanId = 菜袋.DDS["baseInfo"].Value<string>("roomId");
                var uid = 菜袋.DDS["userInfo"].Value<string>("userId");

                string isPushHis, premium_cps, yktk, imk, ct, dt, token;

                // Cookies are matched by exact name; when several share a name, the first is used.
                var aCookie = linkCookies.FirstOrDefault(p => p.Name == "premium_cps");
                var mkCookie = linkCookies.FirstOrDefault(p => p.Name == "mk");
                var yktkCookie = linkCookies.FirstOrDefault(p => p.Name == "yktk");
                var imkCookie = linkCookies.FirstOrDefault(p => p.Name == "imk");

                isPushHis = isLiving ? "1" : "0";

                // Absent cookies fall back to "ct_" alone, "0" for ct and empty strings for yktk
                // and imk; present values are URL-decoded first.
                premium_cps = aCookie != null ? "ct_" + HttpUtility.UrlDecode(aCookie.Value) : "ct_";
                ct = mkCookie != null ? HttpUtility.UrlDecode(mkCookie.Value) : "0";
                yktk = yktkCookie != null ? HttpUtility.UrlDecode(yktkCookie.Value) : "";
                imk = imkCookie == null ? "" : HttpUtility.UrlDecode(imkCookie.Value);

                // The epoch is shifted into local time so that subtracting it from local
                // DateTime.Now gives time since the Unix epoch; dividing ticks of 100 ns by 10000
                // gives milliseconds.
                var time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
                var t = ((DateTime.Now.Ticks - time.Ticks) / 10000);
                // With no cookies this gives "ct_,dt_1_1003|0|0_" followed by the millisecond
                // count.
                dt = premium_cps + ",dt_1_1003" + "|0|" + ct + "_" + t;
                token = imk;

                var content = new Dictionary<string, object>();
                content.Add("token", token);
                content.Add("yktk", yktk);
                content.Add("uid", uid);
                content.Add("isPushHis", isPushHis);
                content.Add("roomid", chanId);
                content.Add("endpointtype", dt);

                // The frame is "5:::" plus JSON shaped {"name":"enter","args":[content]}, the same
                // shape every request from the connect action uses.
                握手message = string.Format("5:::{0}", JsonConvert.SerializeObject(
                new Dictionary<string, object>
                                {
                                    {"name","enter"},
                                    { "args",new List<object>{ content}}
                                }));
                context.ReportService.WriteLog(string.Format("enter: uid={0}, roomid={1}", uid, chanId));
            }
            catch (Exception ex)
            {
                context.ReportService.WriteLog(ex.Message);
                context.ReportService.WriteLog(ex.StackTrace);
            }

            return 握手message;
        }

        /// <summary>
        /// Registers one action per frame type; the connect and event actions capture this instance
        /// to call GetSession and Prepared.
        /// </summary>
        private ProtocolMessageHandler()
        {
            // Connect frame: the enter handshake is sent first, whatever GetSession returned,
            // before the login is reported or any other request goes out.
            ProtocolHandler.Add("1:::", (data, link, context) =>
            {
                var room = context.Get<Room>();
                var channel = room.Id;
                var loginUser = context.Get<LaifengData>().LoginUser;
                var hasLogin = loginUser != null;
                var 握手message = GetSession(context);
                link.Send(new StringLinkData() { Data = 握手message });

                // The login is reported only when LaifengData holds a login user; without one the
                // room is still entered.
                if (hasLogin)
                {
                    context.ReportService.WriteLog(string.Format("身份验证通过: UserId={0}, UserName={1}, NickName={2}", loginUser.Id, loginUser.Name, loginUser.NickName));
                    context.EventMessageService.SendMessage(new AuthSuccessedMessage() { Message = loginUser });
                }


                // When the room is not live, an information entry is reported and the remaining
                // requests are skipped.
                var isLiving = context.Get<LaifengData>().BaseInfo.GetValue("isShowing", StringComparison.OrdinalIgnoreCase).Value<bool>();
                if (isLiving == false)
                {
                    context.ReportService.Report(new Calabash.Platform.Model.Common.Log { Type = LogType.Information, Content = "目前暂无直播" });
                    return;
                }

                // All requests below share this one sid; each _sid is the request name followed by
                // it, e.g. "PondData" plus sid.
                var sid = LaifenDanmu.ToTimeSpan(DateTime.Now);
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "PatronSaint" }, { "args", new[] { new Dictionary<string, object> { { "rid", channel } } } } })) });
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "PondData" }, { "args", new[] { new Dictionary<string, object> { { "_sid", string.Format("PondData{0}", sid) } } } } }) ) });
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "GroupColorInit" }, { "args", new[] { new Dictionary<string, object> { { "_sid", string.Format("GroupColorInit{0}", sid) } } } } }) ) });
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "LiveTaskInit" }, { "args", new[] { new Dictionary<string, object> { { "roomId", channel }, { "_sid", string.Format("LiveTaskInit{0}", sid) } } } } }) ) });
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "TaskRedPointCount" }, { "args", new[] { new Dictionary<string, object> { { "_sid", string.Format("TaskRedPointCount{0}", sid) } } } } }) ) });
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "DailyTaskInit" }, { "args", new[] { new Dictionary<string, object> { { "t", 1 }, { "_sid", string.Format("DailyTaskInit{0}", sid) } } } } }) ) });
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "subscribe" }, { "args", new[] { new Dictionary<string, object> { { "msgName", "BubbleUserList" }, { "isSub", false.ToString() } } } } }) ) });
                // The reply to this request comes back as ScreenStatInfo_response, which the event
                // action routes to Prepared.
                link.Send(new StringLinkData() { Data = string.Format("5:::{0}", JsonConvert.SerializeObject(new Dictionary<string, object> { { "name", "ScreenStatInfo" }, { "args", new[] { new Dictionary<string, object> { { "roomId", channel }, { "_sid", string.Format("ScreenStatInfo{0}", sid) } } } } }) ) });
            });
            // Ping frame: answered with the literal "2::" and no payload.
            ProtocolHandler.Add("2:::", (data, link, context) => link.Send(new StringLinkData() { Data = "2::" }));
            // Event frame: the body carries an event name and an args array, of which only the
            // JObject entries are kept.
            ProtocolHandler.Add("5:::", (data, link, context) =>
            {
                // A frame with an empty body arrives here with null data and throws, and Handler
                // logs the exception.
                var name = data["name"].Value<string>();
                var args = data["args"].Value<JArray>().OfType<JObject>().ToArray();

                // The event name becomes the message type, and the first object argument, which
                // may be null, becomes its data.
                var message = new JObjectMessage(link, name, args.FirstOrDefault());
                if (name == "ScreenStatInfo_response")
                {
                    Prepared(args.FirstOrDefault().GetValue("body").Value<JObject>(), link, context);
                    return;
                }

                // Only Danmu and PropertyValueList results are forwarded; any other result,
                // including null, is dropped.
                var obj = LaifenDanmu.Convert(message, context);

                if (obj is Calabash.Platform.Model.Danmu) DanmuHelper.Send(obj as Calabash.Platform.Model.Danmu, context);
                if (obj is Calabash.Platform.Model.PropertyValueList) DanmuHelper.Send(obj as Calabash.Platform.Model.PropertyValueList, context);
            });
        }
        /// <summary>
        /// Handles the screen statistics body: stores its "am" stage map in DDS, rebuilds the medal
        /// dictionary from DDS "medal", marks the room admin medals, calls LaifenDanmu.Prepared and
        /// pushes the room and live figures.
        /// </summary>
        private void Prepared(JObject msg, INetLink link, IProtocolContext context)
        {
            var 菜袋 = context.Get<LaifengData>();
            菜袋.DDS["stageMap"] = msg.GetValue("am");
            // The JSON round trip turns the stored token into a Dictionary<int, string>, so its
            // keys must parse as integers.
            var stageMap = JsonConvert.DeserializeObject<Dictionary<int, string>>(JsonConvert.SerializeObject(菜袋.DDS.GetValue("stageMap")));
            var medalData = 菜袋.DDS.GetValue("medal", StringComparison.OrdinalIgnoreCase).Value<JObject>();
            var medals = new List<MedalItem>();
            foreach (var medalData_item in medalData)
            {
                // Each property value of the medal object is one medal; any absent field defaults
                // to 0, an empty string or false.
                var item = medalData_item.Value;
                medals.Add(new MedalItem
                {
                    medalId = item[("medalId")] != null ? item[("medalId")].Value<int>() : 0,
                    name = item[("name")] != null ? item[("name")].Value<string>() : string.Empty,
                    description = item[("description")] != null ? item[("description")].Value<string>() : string.Empty,
                    medalUrl = item[("medalUrl")] != null ? item[("medalUrl")].Value<string>() : string.Empty,
                    medalUrlMobile = item[("medalUrlMobile")] != null ? item[("medalUrlMobile")].Value<string>() : string.Empty,
                    medalType = item[("medalType")] != null ? item[("medalType")].Value<int>() : 0,
                    typeOrder = item[("typeOrder")] != null ? item[("typeOrder")].Value<string>() : string.Empty,
                    medalOrder = item[("medalOrder")] != null ? item[("medalOrder")].Value<string>() : string.Empty,
                    bzid = item[("bzid")] != null ? item[("bzid")].Value<int>() : 0,
                    position = item[("position")] != null ? item[("position")].Value<int>() : 0,
                    status = item[("status")] != null ? item[("status")].Value<bool>() : false,
                    medalStatus = item[("medalStatus")] != null ? item[("medalStatus")].Value<int>() : 0,
                    ctime = item[("ctime")] != null ? item[("ctime")].Value<long>() : 0
                });
            }
            // Medals with an id of 0 or below are dropped, and for a duplicate id the first one
            // wins; ids 3, 3, 0 give a single entry keyed 3.
            菜袋.Medal = medals.Where(p => p.medalId > 0).GroupBy(p => p.medalId).ToDictionary(p => p.Key, p => p.First().ToUserTitle(stageMap));
            // Room admin medals are the keys whose converted title starts with the fixed prefix.
            菜袋.RoomAdminMedals = 菜袋.Medal.Where(p => p.Value.Title.StartsWith("房管")).Select(p => p.Key).ToArray();


            // Runs only after Medal and RoomAdminMedals have been replaced.
            LaifenDanmu.Prepared(context);



            var userCount = msg.GetValue("uc", StringComparison.OrdinalIgnoreCase).Value<int>();
            var roomHot = msg.GetValue("h", StringComparison.OrdinalIgnoreCase).Value<int>();
            var screen = msg.GetValue("sp", StringComparison.OrdinalIgnoreCase).Value<int>();
            var fansCount = msg.GetValue("af", StringComparison.OrdinalIgnoreCase).Value<int>();
            // The user count is sent as a room property, while heat, screen and fans are sent as
            // live properties.
            var propertyValueList = new PropertyValueList();
            propertyValueList.Add(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.Room, Property = LaifenDanmu.UserCount, Value = userCount.ToString() });
            propertyValueList.Add(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.Live, Property = LaifenDanmu.RoomHot, Value = roomHot.ToString() });
            propertyValueList.Add(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.Live, Property = LaifenDanmu.PopularScreen, Value = screen.ToString() });
            propertyValueList.Add(new Calabash.Platform.Model.PropertyValue { Owner = Calabash.Platform.Model.PropertyOwner.Live, Property = LaifenDanmu.FansNum, Value = fansCount.ToString() });
            DanmuHelper.Send(propertyValueList, context);
        }

        /// <summary>
        /// Entry point for converted messages: anything without a JObject payload or with an
        /// unregistered type is ignored, and exceptions from an action are logged, not propagated.
        /// </summary>
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            var protocolMessage = message as IProtocolMessage<JObject>;
            if (protocolMessage == null)
                return;
            var msgType = protocolMessage.MsgType;
            if (ProtocolHandler.ContainsKey(msgType))
            {
                try
                {
                    ProtocolHandler[msgType].Invoke(protocolMessage.Data, protocolMessage.Link, context);
                }
                catch (Exception ex)
                {
                    context.ReportService.WriteLog(ex.Message);
                    context.ReportService.WriteLog(ex.StackTrace);
                }

            }

        }
    }
}
