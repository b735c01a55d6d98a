/*
 * Builds the platform configuration that the host reads through IConfigureService. It holds a
 * descriptor with id "173", danmu sending disabled, and three display properties whose names come
 * from DanmuHelper. It also sets protocol version 5.1 and the types that fill the initializer,
 * message convertor, message handler and auth service roles.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using Platforms.Quarevio.Helper;


namespace Platforms.Quarevio
{
    class ConfigureService : IConfigureService
    {
        /// <summary>
        /// Creates a new Configure on every call, so callers never share one descriptor or property
        /// list.
        /// </summary>
        Configure GetConfigure()
        {
            return new Configure()
            {
                Descriptor = new PlatformDescriptor()
                {
                    Id = "173",
                    CanSendDanmum = false,
                    Properties = new List<DisplayProperty>()
                    {
                        new DisplayProperty()
                        {
                            // The online count is a room-level text property. The two properties
                            // below belong to users and are typed as 64-bit and 32-bit unsigned
                            // integers.
                            Type = PropertyType.Text,
                            Owner = PropertyOwner.Room,
                            PropertyName = DanmuHelper.OnlineCount,
                            DisplayText = "在线人数"
                        },
                        new DisplayProperty()
                        {
                            Type = PropertyType.UnsignedInt64,
                            Owner = PropertyOwner.User,
                            PropertyName = DanmuHelper.GiftScore,
                            DisplayText = "收入"
                        },
                        new DisplayProperty()
                        {
                            Type = PropertyType.UnsignedInt32,
                            Owner = PropertyOwner.User,
                            PropertyName = DanmuHelper.FansNum,
                            DisplayText = "关注"
                        },
                    }
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService = typeof(AuthService)
            };
        }

        #region IConfigureService 成员

        /// <summary>
        /// Explicit interface implementation, so the configuration is reachable only through
        /// IConfigureService; it delegates to the private builder.
        /// </summary>
        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }

        #endregion
    }
}
