/*
 * Describes the Kuaishou live platform to the host. It gives the display names, allows danmu
 * sending, defines two live properties for display and sets version 5.1. It also names the
 * concrete types the host uses for context setup, message conversion, message handling and
 * authentication. The explicit interface method only forwards to the private builder.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;

namespace Platforms.Kuaishou
{
    class ConfigureService : IConfigureService
    {
        Configure GetConfigure()
        {
            return new Configure
            {
                Descriptor = new PlatformDescriptor()
                {
                    Id = "Kuaishou",
                    ShortName = "快手直播",
                    FullName = "快手直播",
                    CanSendDanmum=true,
                    Properties = new List<DisplayProperty>
                    {
                        new DisplayProperty
                        {
                            // The viewer count belongs to the room and is numeric, and the like
                            // count belongs to the anchor. These property names must match the
                            // keys used when feed pushes send PropertyValue updates.
                            Owner=PropertyOwner.Room,
                            PropertyName=DanmuHelper.UserCount,
                            DisplayText="在线人数",
                            Type=PropertyType.Number
                        },
                        new DisplayProperty
                        {
                            Owner=PropertyOwner.Anchor,
                            PropertyName=DanmuHelper.ThumbUp,
                            DisplayText="点赞",
                            Type=PropertyType.Friendly
                        }
                    }
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService =typeof( AuthService)
               
            };
        }

        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
