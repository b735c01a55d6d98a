/*
 * Describes the Laifeng platform to the host through IConfigureService. GetConfigure builds a
 * Configure holding the platform descriptor, its version pair and the types the host uses for
 * protocol setup, message conversion, message handling and authentication. The explicit interface
 * method is the only outside entry and forwards to the private builder.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;

namespace Platforms.Laifeng
{
    internal class ConfigureService : IConfigureService
    {
        private Configure GetConfigure()
        {
            // Each DisplayProperty names a LaifenDanmu key, and the converters there emit
            // PropertyValue entries under the same keys and owners, so renaming one side breaks
            // the match. ProtocolInitializer is registered both as the context initializer and as
            // the auth service.
            Configure configure = new Configure
            {
                Descriptor = new PlatformDescriptor
                {
                    Id = "Laifeng",
                    CanSendDanmum = true,
                    Properties = new List<DisplayProperty>
                   {
                       new DisplayProperty{Owner=PropertyOwner.User,PropertyName=LaifenDanmu.UserCount,DisplayText="在线",Type=PropertyType.Number},
                       new DisplayProperty{Owner=PropertyOwner.Room,PropertyName=LaifenDanmu.RoomHot,DisplayText="星币",Type=PropertyType.Heat},
                       new DisplayProperty{Owner=PropertyOwner.Room,PropertyName=LaifenDanmu.PopularScreen,DisplayText="人气",Type=PropertyType.Popular},
                       new DisplayProperty{Owner=PropertyOwner.Room,PropertyName=LaifenDanmu.FansNum,DisplayText="关注",Type=PropertyType.Fans}
                   }
                },
                MainVersion = 5,
                SubVersion = 1,

                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService = typeof(ProtocolInitializer)
            };

            return configure;
        }

        /// <summary>
        /// A fresh Configure is built on every call, so callers never share one instance.
        /// </summary>
        Configure IConfigureService.GetConfigure()
        {
            return this.GetConfigure();
        }
    }
}
