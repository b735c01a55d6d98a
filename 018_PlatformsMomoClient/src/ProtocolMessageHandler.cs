/*
 * Dispatches decoded frames by Type through a table of three handlers. Chat frames are forwarded
 * as chat messages, gift frames as send-gift messages, and list frames only register gift
 * definitions. New gifts are appended to the Gifts list of the prepared room data in the context,
 * keyed by name. Each addition publishes a GiftChangedMessage carrying the whole list.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.MomoClient
{
    internal class ProtocolMessageHandler : IProtocolMessageHandler
    {
        /// <summary>
        /// Keys are compared exactly with Type, which DataHandler trims of whitespace only; a
        /// duplicate key here would make Dictionary.Add throw.
        /// </summary>
        internal ProtocolMessageHandler()
        {
            handlerDic.Add("CHAT", DanmuHandler);
            handlerDic.Add("GIFT", GiftHandler);
            handlerDic.Add("LIST", ListHandler);
        }

        /// <summary>
        /// Reads the "products" array. Each unknown product becomes a gift whose name serves as Id,
        /// Name and Nickname, with one image URL and a price in 陌币 recorded at 0.01 RMB per unit.
        /// </summary>
        private void ListHandler(MoMoMessage arg1, INetLink arg2, IProtocolContext arg3)
        {
            ProtocolPreparedEventArgs ppEventArgs = arg3.Get<ProtocolPreparedEventArgs>();
            JObject jsonObj = JsonConvert.DeserializeObject<JObject>(arg1.Data);
            JArray products = jsonObj.GetValue("products") as JArray;
            foreach (JObject item in products)
            {
                // Gifts already present are left as they are, so a later price or image for the
                // same name is ignored.
                Gift gift = ppEventArgs.Gifts.FirstOrDefault(x => x.Id == item.GetValue("name").Value<string>());
                if (gift == null)
                {
                    ppEventArgs.Gifts.Add(new Gift
                    {
                        Id = item.GetValue("name").Value<string>(),
                        Name = item.GetValue("name").Value<string>(),
                        Nickname = item.GetValue("name").Value<string>(),
                        EffectBackgroundImages = new List<Image>(),
                        Images = new List<Image>
                        {
                            new Image
                            {
                                Url = item.GetValue("image").Value<string>()
                            }
                        },
                        Prices = new List<Money>
                        {
                            new Money{ 
                                Current = new PlatformCurrency
                                {
                                     Name = "陌币",
                                     RMB = 0.01m,
                                },
                                Value = item.GetValue("price").Value<decimal>()
                            }
                        },
                        
                    });
                    // Raised once per new gift, so a list with three new products publishes three
                    // events, each with the full list.
                    arg3.EventMessageService.SendMessage(new GiftChangedMessage { Message = ppEventArgs.Gifts });
                }
            }
        }

        /// <summary>
        /// Reads the "gift" array. Unknown names are registered like list products but without
        /// images, then every item, new or known, is converted and sent as a gift message.
        /// </summary>
        private void GiftHandler(MoMoMessage arg1, INetLink arg2, IProtocolContext arg3)
        {
            ProtocolPreparedEventArgs ppEventArgs = arg3.Get<ProtocolPreparedEventArgs>();
            JObject jsonObj = JsonConvert.DeserializeObject<JObject>(arg1.Data);
            JArray data = jsonObj.GetValue("gift") as JArray;
            foreach (JObject item in data)
            {
                Gift gift = ppEventArgs.Gifts.FirstOrDefault(x => x.Id == item.GetValue("name").Value<string>());
                if (gift == null)
                {
                    ppEventArgs.Gifts.Add(new Gift
                    {
                        Id = item.GetValue("name").Value<string>(),
                        Name = item.GetValue("name").Value<string>(),
                        Nickname = item.GetValue("name").Value<string>(),
                        EffectBackgroundImages = new List<Image>(),
                        Images = new List<Image>(),
                        Prices = new List<Money>
                        {
                            new Money{ 
                                Current = new PlatformCurrency
                                {
                                     Name = "陌币",
                                     RMB = 0.01m,
                                },
                                Value = item.GetValue("price").Value<decimal>()
                            }
                        },

                    });
                    arg3.EventMessageService.SendMessage(new GiftChangedMessage { Message = ppEventArgs.Gifts });
                }
                // Runs after registration, for every item whether or not it was new.
                DanmuHelper.Send(ResponeDataHelper.ToSendGiftMessage(item, arg3), arg3);
            }
        }

        /// <summary>
        /// Reads the "Message" array, the same shape PackageUtil.SendDanmu builds, and sends each
        /// element as a chat message.
        /// </summary>
        private void DanmuHandler(MoMoMessage arg1, INetLink arg2, IProtocolContext arg3)
        {
            JObject jsonObj = JsonConvert.DeserializeObject<JObject>(arg1.Data);
            JArray data = jsonObj.GetValue("Message") as JArray;
            foreach (JObject item in data)
            {
                DanmuHelper.Send(ResponeDataHelper.ToChatMessage(item, arg3), arg3);
            }
        }
        /// <summary>
        /// Filled in the constructor; maps a trimmed frame name to its handler.
        /// </summary>
        Dictionary<string, Action<MoMoMessage, INetLink, IProtocolContext>> handlerDic = new Dictionary<string, Action<MoMoMessage, INetLink, IProtocolContext>>();
        void IProtocolMessageHandler.Handler<T>(T message, IProtocolContext context)
        {
            // A null frame list is skipped; each frame is dispatched in order.
            List<MoMoMessage> data = (message as IProtocolMessage<List<MoMoMessage>>).Data;
            if (data != null)
            {
                foreach (var item in data)
                {
                    string qlg2 = item.Type;
                    // Frames whose Type has no handler are ignored.
                    if (handlerDic.ContainsKey(qlg2))
                    {
                        handlerDic[qlg2](item, message.Link, context);
                    }
                }
                
            }

        }




    }
}
