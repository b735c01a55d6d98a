/*
 * Builds the fixed platform description that the host reads through IConfigureService. It holds
 * the platform id, the danmu sending settings, the default currency, the room and anchor
 * properties to display, a version pair, and the four protocol types used for initialization,
 * message conversion, message handling and authentication. The explicit interface method only
 * delegates to the private builder, so every call creates a new Configure object.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Yizhibo
{
    /// <summary>
    /// 基本配置
    /// </summary>
    class ConfigureService : IConfigureService
    {
        /// <summary>
        /// 金币: the currency gift prices are read in.
        /// </summary>
        static internal PlatformCurrency YizhiboCurrency = new PlatformCurrency() { Name = "金币", RMB = 0.1m };

        private Configure GetConfigure()
        {
            // The default currency sets RMB = 0.1 per unit, so a gift priced at 30 units is worth
            // 3 in the RMB field's terms.
            var result = new Configure
            {
                Descriptor = new PlatformDescriptor
                {
                    Id = "Yizhibo",
                    CanSendDanmum = true,
                    SendDanmuInterval = 5,
                    DefaultCurrency = YizhiboCurrency,
                    Properties = new List<DisplayProperty> 
                    {
                        new DisplayProperty
                        {
                            // Each PropertyName is a key defined by YizhiboDanmuHelper, and values
                            // published under that same key fill this display entry. Type states
                            // the kind of value the entry expects: Int, Text or Short.
                            Owner = PropertyOwner.Room,
                            PropertyName = YizhiboDanmuHelper.UserCount,
                            DisplayText = "在线",
                            Type = PropertyType.Int
                        },
                        new DisplayProperty
                        {
                            Owner = PropertyOwner.Anchor,
                            PropertyName = YizhiboDanmuHelper.Goldcoin,
                            DisplayText="金币",
                            Type=PropertyType.Text
                        },
                        new DisplayProperty
                        {
                            Owner = PropertyOwner.Anchor,
                            PropertyName = YizhiboDanmuHelper.FansNum,
                            DisplayText="关注",
                            Type=PropertyType.Short
                        }
                    }
                },
                MainVersion = 5,
                SubVersion = 1,

                //上下文初始化器
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                //弹幕服务器协议消息转换器
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                //消息处理器
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                //身份验证服务
                AuthService = typeof(ProtocolAuthService),
            };

            return result;
        }

        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
