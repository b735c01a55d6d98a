/*
 * Builds the platform configuration. It describes the platform, its single currency, the anchor
 * and room statistics it can display and a default danmu template. It also sets a version pair and
 * the Type objects for the initializer, message convertor, message handler and auth service. The
 * explicit interface method forwards to the private builder, which creates a new Configure on
 * every call.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;

namespace Platforms.Zhihu
{
    class ConfigureService : IConfigureService
    {
        /// <summary>
        /// Shared with ProtocolInitializer, which puts this same instance on every gift price, so
        /// gifts and the descriptor refer to one currency object. RMB is 0.14 per unit, so 100
        /// units correspond to 14.
        /// </summary>
        internal static PlatformCurrency currency = new PlatformCurrency()
        {
            Name = "盐币",
            RMB = 0.14M
        };
        private Configure GetConfigure()
        {
            var config = new Configure();

            // DefaultCurrency and the only CurrencyList entry are the same static instance.
            config.Descriptor = new PlatformDescriptor()
            {
                Id = "Zhihu",
                FullName = "知乎平台",
                CanSendDanmum = true,
                DefaultCurrency = ConfigureService.currency,
                CurrencyList = new List<PlatformCurrency>()
                {
                    ConfigureService.currency
                },
                Properties = new List<DisplayProperty>()
                {
                    new DisplayProperty()
                    {
                        // Each PropertyName must equal a key in DanmuHelper. Owner mirrors where
                        // ProtocolInitializer lists the key: hot_count, follow_count and
                        // coin_count on the anchor, and bullet_count and bullet_uv on the room.
                        DisplayText = "热度",
                        Owner = PropertyOwner.Anchor,
                        PropertyName = "hot_count",
                        Type = PropertyType.Text,
                        ValueUint = ""
                    },
                    new DisplayProperty()
                    {
                        DisplayText = "关注数",
                        Owner =PropertyOwner.Anchor,
                        PropertyName = "follow_count",
                        Type = PropertyType.Number,
                        ValueUint = ""
                    },
                    new DisplayProperty()
                    {
                        DisplayText = "弹幕数",
                        Owner =PropertyOwner.Room,
                        PropertyName = "bullet_count",
                        Type = PropertyType.MillionNumber,
                        ValueUint = ""
                    },
                    new DisplayProperty()
                    {
                        DisplayText = "弹幕UV",
                        Owner =PropertyOwner.Room,
                        PropertyName = "bullet_uv",
                        Type = PropertyType.MillionNumber,
                        ValueUint = ""
                    },
                    new DisplayProperty()
                    {
                        DisplayText = "盐币",
                        Owner =PropertyOwner.Anchor,
                        PropertyName = "coin_count",
                        Type = PropertyType.Money,
                        ValueUint = ""
                    },
                },
                Template = new DanmuDisplayTemplate()
            };

            // MainVersion and SubVersion together give 5.1.
            config.MainVersion = 5;
            config.SubVersion = 1;
            // Only Type objects are stored here; none of these classes is instantiated by this
            // builder.
            config.ProtocolContextInitializer = typeof(ProtocolInitializer);
            config.ProtocolMessageConvertor = typeof(ProtocolMessageConvertor);
            config.ProtocolMessageHandler = typeof(ProtocolMessageHandler);
            config.AuthService = typeof(AuthService);
            return config;
        }

        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
