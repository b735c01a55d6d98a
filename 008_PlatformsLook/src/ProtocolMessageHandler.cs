/*
 * Reacts to each decoded frame by its type and answers on the same link. Type 1 sends the login
 * frame built from RoomSession fields, then publishes a ProtocolPreparedMessage that combines the
 * prepared room data, the descriptor's settings and the gift list. Type 2 is answered with a bare
 * type 2 frame. Type 3 is routed by its cid: cid 2 triggers a follow-up request carrying the
 * current time, and cids 9 and 10 pass their payloads to MessageHelper handlers. The session and
 * prepared data must already be in the context, so Initialize has to run first.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Platforms.Look
{
    class ProtocolMessageHandler : IProtocolMessageHandler
    {
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            #region
            // Any exception, such as a missing JSON key or a context entry that was never stored,
            // ends handling of that frame silently; the next frame is handled as usual.
            try
            {
                MessageHelper handlerHelper = new MessageHelper();
                if (message is IProtocolMessage<JObject> jsonMessage)
                {
                    if (jsonMessage.MsgType == "1")
                    {
                        var roomSession = context.Get<RoomSession>();
                        // The 3::: prefix makes this a type 3 frame. Appkey, RandomId1, RandomId2,
                        // RandomId3 and RoomId from the session are spliced into a fixed JSON
                        // template.
                        var msg = "3:::" + "{\"SID\":13,\"CID\":2,\"SER\":1,\"Q\":[{\"t\":\"byte\",\"v\":1},{\"t\":\"Property\",\"v\":{\"1\":\"" + roomSession.Appkey + "\",\"2\":\"nimanon_" + roomSession.RandomId1 + "\",\"3\":\"" + roomSession.RandomId2 + "\",\"5\":" + roomSession.RoomId + ",\"8\":0,\"20\":\"匿名用户\",\"21\":\" \",\"26\":\"" + roomSession.RandomId3 + "\",\"38\":1}},{\"t\":\"Property\",\"v\":{\"4\":\"Windows 10 64-bit\",\"6\":\"47\",\"8\":1,\"9\":1,\"13\":\"" + roomSession.RandomId2 + "\",\"18\":\""+ roomSession.Appkey + "\",\"19\":\"nimanon_"+ roomSession.RandomId1 + "\",\"24\":\"Chrome 72.0.3626.109\",\"26\":\"" + roomSession.RandomId3 + "\",\"1000\":\"\"}}]}";
                        jsonMessage.Link.Send(new StringLinkData()
                        {
                            Data = msg
                        });
                        // ProtocolHelper.GetGiftList is handed over as a delegate, and the result
                        // fills both Gifts and RoomGiftList.
                        var giftResult = DanmuHelper.GetGiftList(context, roomSession.Id,ProtocolHelper.GetGiftList);


                        // Stored by Initialize; if InitReadyData failed it is absent and the next
                        // lines throw.
                        ProtocolPreparedEventArgs roomInfo = context.Get<ProtocolPreparedEventArgs>();
                        ProtocolPreparedMessage data = new ProtocolPreparedMessage()
                        {
                            Message = new ProtocolPreparedEventArgs()
                            {
                                RoomInfo = roomInfo.RoomInfo,
                                AnchorInfo = roomInfo.AnchorInfo,
                                Faces = context.Descriptor.FaceList,
                                Gifts = giftResult,
                                RoomGiftList = giftResult,
                                Grades = roomInfo.Grades,
                                Titles = context.Descriptor.Titles,
                                DanmuConfigure = new DanmuConfigure()
                                {
                                    ActionMap = context.Descriptor.ActionMap,
                                    FaceTagStartWith = context.Descriptor.FaceTagStartWith,
                                    Template = context.Descriptor.Template
                                }
                            }
                        };
                        // Replaces the room id with the numeric id scraped by SetLookRoomId, not
                        // the id the room was opened with.
                        data.Message.RoomInfo.Id = roomSession.RoomId;
                        context.EventMessageService.SendMessage(data);
                    }
                    // Type 2 frames have no body; the reply is the same bare frame.
                    if (jsonMessage.MsgType == "2")
                    {
                        string msg = "2::";
                        jsonMessage.Link.Send(new StringLinkData()
                        {
                            Data = msg
                        });
                    }
                    if (jsonMessage.MsgType == "3")
                    {
                        //初始化回调
                        int cid = jsonMessage.Data["cid"].Value<int>();
                        if (cid == 2)
                        {
                            // Unix time in milliseconds, e.g. 1.5 seconds after the epoch gives
                            // "1500", embedded in a CID 9 request.
                            string time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds + "";
                            string msg = "3:::{ \"SID\":13,\"CID\":9,\"SER\":2,\"Q\":[{\"t\":\"long\",\"v\":" + time + "},{\"t\":\"int\",\"v\":5},{\"t\":\"bool\",\"v\":\"false\"},{\"t\":\"LongArray\",\"v\":[0]}]}";
                            jsonMessage.Link.Send(new StringLinkData()
                            {
                                Data = msg
                            });
                        }
                        // The whole Data object goes to the handler unchanged.
                        if (cid == 9)
                        {
                            //   下方发言
                            handlerHelper.FirstDanmuHandler(jsonMessage.Data, context);
                        }
                        if (cid == 10)
                        {
                            //下方弹幕
                            JArray bodyJs = jsonMessage.Data.GetValue("r") as JArray;

                            if (bodyJs != null)
                            {
                                foreach (JToken item in bodyJs)
                                {
                                    JObject bodyItem = item as JObject;
                                    if (bodyItem != null)
                                    {
                                        JArray contentObj = bodyItem.GetValue("body") as JArray;
                                        if (contentObj != null)
                                        {
                                            foreach (JToken jo in contentObj)
                                            {
                                                JObject jsonObject = (JObject)jo;
                                                // Field "2" selects the entry kind. The casts and
                                                // lookups below assume every entry is an object with
                                                // that field.
                                                if (jsonObject.GetValue("2").Value<string>() == "0")
                                                {
                                                    handlerHelper.SecondDanmuHandler(jsonObject, context);
                                                }
                                                if (jsonObject.GetValue("2").Value<string>() == "5")
                                                {
                                                    // Field "3" holds a JSON string that is parsed
                                                    // again; only an id of 301 is passed on.
                                                    var idStr = jsonObject.GetValue("3").Value<string>();
                                                    var idObj = JsonConvert.DeserializeObject<JObject>(idStr);
                                                    if (idObj.GetValue("id").Value<int>() == 301)
                                                    {
                                                        handlerHelper.SecondEnterHandler(jsonObject, context);
                                                    }
                                                }
                                                if (jsonObject.GetValue("2").Value<string>() == "100")
                                                {
                                                    //礼物
                                                    string bodyS = jsonObject["4"].Value<string>();
                                                    JObject bodyJson = JsonConvert.DeserializeObject<JObject>(bodyS);
                                                    if (bodyJson.GetValue("type").Value<int>() == 102) {
                                                        handlerHelper.SecondGiftHandler(bodyJson, context);
                                                    }
                                                    if (bodyJson.GetValue("type").Value<int>() == 104) {
                                                        handlerHelper.FollowMessageHandler(bodyJson, context);
                                                    }
                                                }
                                            }
                                        }



                                    }
                                }
                            }

                        }
                    }


                }
            }
            catch (Exception e)
            {

            }
            #endregion

        }
    }
}
