/*
 * Prepares a live-room connection. Initialize treats the room id as the drama token and fetches
 * the actor profile into a RoomSession on a pool task. A continuation then stores that session and
 * a prepared-event payload in the context, registers a danmu-send handler once, and installs the
 * connect callback that builds a ZhihuLink. Gifts come from the all-gifts endpoint with the same
 * token header. They are fetched either through the base DanmuHelper utility or directly while
 * building the payload.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Zhihu.Model;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Platforms.Zhihu
{
    class ProtocolInitializer : IProtocolInitializer
    {
        Dictionary<string, User> userCache = new Dictionary<string, User>();

        IDictionary<string, string> _otherConfig = null;

        IDictionary<string, string> IProtocolInitializer.OtherConfig { get { return this._otherConfig; } set { this._otherConfig = value; } }

        /// <summary>
        /// A delegate field, so the same fetch can be handed to the base utility and also called
        /// directly in InitReadyData. The second argument is sent as the X-Drama-Token header. Each
        /// gifts element becomes one Gift with one display image from icon and one price from
        /// salt_price.
        /// </summary>
        private Func<PlatformDescriptor, string, List<Gift>> getRoomGiftList = (descriptor, id) =>
        {
            List<Gift> gifts = new List<Gift>();

            using (HttpClient hc = new System.Net.Http.HttpClient())
            {
                hc.DefaultRequestHeaders.Add("User-Agent", "DormeLor");
                hc.DefaultRequestHeaders.Add("X-Drama-Token", id);
                string url = "https://open.zhihu.com/drama/dormelor/all-gifts";
                var __task = hc.GetAsync(url);
                string __result = __task.Result.Content.ReadAsStringAsync().Result;

                JObject o = JsonConvert.DeserializeObject(__result) as JObject;
                JArray jArray = o.GetValue("gifts") as JArray;
                foreach (JToken jToken in jArray)
                {
                    JObject sub_o = (JObject)jToken;

                    // Name and Nickname both take the gift's name field, and
                    // EffectBackgroundImages is left empty.
                    gifts.Add(new Gift()
                    {
                        Id = sub_o.GetValue("id").Value<string>(),
                        Name = sub_o.GetValue("name").Value<string>(),
                        Nickname = sub_o.GetValue("name").Value<string>(),
                        EffectBackgroundImages = new List<Image>(),
                        Images = new List<Image>()
                            {
                                new Image()
                                {
                                    Type = ImageType.ForDisplay,
                                    Url = sub_o.GetValue("icon").Value<string>()
                                }
                            },
                        Prices = new List<Money>()
                            {
                                new Money(){
                                    // salt_price is read as decimal: a price of 10 becomes Money
                                    // 10 in the shared currency.
                                    Current=ConfigureService.currency,
                                    Value=sub_o.GetValue("salt_price").Value<decimal>()
                                }
                            }
                    });
                }
            }

            return gifts;
        };

        List<Gift> IProtocolInitializer.GetRoomGiftList(string roomId, Calabash.Platform.Model.PlatformDescriptor descriptor)
        {
            // Hands the fetch delegate, the descriptor and the room id to the base utility's
            // GetRoomGiftList.
            return Calabash.Platform.Utility.DanmuHelper.GetRoomGiftList(descriptor, getRoomGiftList, roomId);
        }

        private Task<RoomSession> Initialize(string show_room_id, IProtocolContext context)
        {
            return Task<RoomSession>.Factory.StartNew(() =>
            {
                RoomSession session = new RoomSession();

                // The room id passed by the host is used as the drama token for every request in
                // this class.
                session.drama_token = show_room_id;
                using (HttpClient hc = new System.Net.Http.HttpClient())
                {
                    hc.DefaultRequestHeaders.Add("User-Agent", "DormeLor");

                    hc.DefaultRequestHeaders.Add("X-Drama-Token", session.drama_token);
                    // This is the same actor request as AuthService.GetUser. A network or parse
                    // failure faults this task and reaches the continuation below.
                    var __task = hc.GetAsync("https://open.zhihu.com/drama/dormelor/actor");
                    string __result = __task.Result.Content.ReadAsStringAsync().Result;

                    JObject o = JsonConvert.DeserializeObject(__result) as JObject;
                    o = o.GetValue("actor") as JObject;

                    session.uid = o.GetValue("uid").Value<string>();
                    session.name = o.GetValue("name").Value<string>();
                    session.url_token = o.GetValue("url_token").Value<string>();
                    session.avatar_url = o.GetValue("avatar_url").Value<string>();
                }

                return session;
            });
        }

        Task IProtocolInitializer.Initialize(string roomId, IProtocolContext context)
        {
            return Initialize(roomId, context).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    // Rethrowing faults the task returned to the host, with the original
                    // AggregateException wrapped inside another one.
                    throw t.Exception;
                }
                else if (t.IsCompleted)
                {
                    // The context's query action becomes a no-op.
                    context.QueryTask.Action = () => { };

                    Platforms.Zhihu.Model.RoomSession session = t.Result;

                    // The send handler reads the session back from the context, so it must be
                    // stored before any danmu is sent.
                    context.Set(session);

                    // InitReadyData makes a second, blocking gift request on the continuation's
                    // thread.
                    context.Set(InitReadyData(session, context));

                    // This stops a re-initialised context from gaining a second handler, which
                    // would send each message twice.
                    if (context.EventMessageService.GetHandler<SendDanmuMessage>().Length == 0)
                    {
                        context.EventMessageService.OnMessage<SendDanmuMessage>(x =>
                        {
                            // The session is looked up at send time, so a session stored by a
                            // later Initialize is the one used.
                            context.Get<Platforms.Zhihu.Model.RoomSession>().sendDanmu(x.Message);
                        });
                    }

                    // Every connect attempt creates a fresh link for the same room id. The session
                    // captured here is the one from this call, even if the context later holds
                    // another.
                    context.ProtocolLink.OnConnecting = args =>
                    {
                        INetLink netLink = new ZhihuLink(roomId, context);

                        netLink.OnOpen += (s, e) =>
                        {
                            // isInit becomes true only once this link reports open.
                            session.isInit = true;
                        };

                        context.ProtocolLink.AddNetLink(netLink);
                    };
                }
            });
        }

        /// <summary>
        /// Builds the payload from the session and the context descriptor. Anchor and room both use
        /// the actor uid as Id. Their Properties lists split the DanmuHelper keys the same way as
        /// the Owner values in ConfigureService.
        /// </summary>
        private ProtocolPreparedEventArgs InitReadyData(Platforms.Zhihu.Model.RoomSession session, IProtocolContext context)
        {
            if (userCache.ContainsKey(session.uid))
            {

            }

            return new ProtocolPreparedEventArgs()
            {
                AnchorInfo = new Anchor()
                {
                    Id = session.uid,
                    Name = session.name,
                    NickName = session.name,
                    Properties = new List<string>()
                    {
                        DanmuHelper.hot_count,
                        DanmuHelper.follow_count,
                        DanmuHelper.coin_count
                    }
                },
                DanmuConfigure = new DanmuConfigure()
                {
                    Template = context.Descriptor.Template,
                    FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                    ActionMap = context.Descriptor.ActionMap
                },
                Faces = context.Descriptor.FaceList,
                Gifts = getRoomGiftList(context.Descriptor, session.drama_token),
                RoomInfo = new Calabash.Platform.Model.Room()
                {
                    Id = session.uid,
                    Properties = new List<string>()
                    {
                        DanmuHelper.bullet_count,
                        DanmuHelper.bullet_uv
                    }
                },
                Grades = context.Descriptor.GradeList,
                Titles = context.Descriptor.Titles
            };
        }
    }
}
