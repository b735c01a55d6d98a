/*
 * Describes the platform to the host framework: its id, that it can send danmu, which room and
 * broadcaster values to display, and a 5.1 version. It also names the types the framework uses for
 * context setup, message conversion, message handling and authentication. Display properties are
 * keyed by the DanmuHelper name constants, so values reported under those names match these
 * entries.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;

namespace Platforms.Huomao
{
    internal class ConfigureService : IConfigureService
    {
        private Configure GetConfigure()
        {
            Configure result;
            // A new Configure is built on every call, so callers never share one instance.
            result = new Configure
            {
                Descriptor = new PlatformDescriptor()
                {
                    Id = "Huomao",
                    CanSendDanmum=true,
                    Properties = new List<DisplayProperty>()
                    {
                        new DisplayProperty(){ Owner=PropertyOwner.Room, PropertyName= DanmuHelper.UserCount, DisplayText="在线", Type= PropertyType.Number},
                        new DisplayProperty(){ Owner=PropertyOwner.Broadcaster, PropertyName= DanmuHelper.FansNum, DisplayText="关注", Type= PropertyType.Concerns},
                        new DisplayProperty(){ Owner=PropertyOwner.Broadcaster, PropertyName= DanmuHelper.BeansCount, DisplayText="仙能", Type= PropertyType.Experience}
                    }
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService = typeof(AuthService),
            };
            return result;
        }

        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
