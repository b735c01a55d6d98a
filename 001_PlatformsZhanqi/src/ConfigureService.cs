/*
 * Supplies the platform's configuration to the host through IConfigureService. The configuration
 * holds an identifier, danmu sending enabled with an interval of 6, three display properties for
 * room and chat-user values, and version 5.1. It also registers the types for protocol
 * initialization, message conversion, message handling and auth. A new Configure object is built
 * on every call, so callers never share one instance.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Zhanqi;
using Platforms.Zhanqi.Tcp;
using System;

namespace Platforms.Zhanqi
{
    class ConfigureService : IConfigureService
    {
        /// <summary>
        /// Static and not readonly, so it is a single shared, mutable currency description with an
        /// RMB value of 0.01 per unit.
        /// </summary>
        static internal PlatformCurrency ZhanqiCurrency=new PlatformCurrency(){Name="金币",RMB=0.01m};
        private Configure GetConfigure()
        {
            var configure = new Configure()
            {
                Descriptor = new PlatformDescriptor()
                {
                    Id = "Zhanqi",
                    CanSendDanmum = true,
                    SendDanmuInterval = 6,
                    Properties = new System.Collections.Generic.List<DisplayProperty>() { 
                      new DisplayProperty(){ Owner = PropertyOwner.Room, PropertyName = ZhanqiDanmuHelper.OnlineUserCount, DisplayText = "人气", Type = PropertyType.Text }
                    , new DisplayProperty(){ Owner = PropertyOwner.ChatUser, PropertyName = ZhanqiDanmuHelper.FansNum,DisplayText = "订阅", Type = PropertyType.Number }
                    , new DisplayProperty(){ Owner = PropertyOwner.ChatUser, PropertyName = ZhanqiDanmuHelper.Power,DisplayText = "火力", Type = PropertyType.Level }
                    }
                },
                MainVersion = 5, SubVersion = 1,
                ProtocolContextInitializer= typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService=typeof(ZhanqiAuthService)
            };
            return configure;
        }


        /// <summary>
        /// Explicit interface implementation that only forwards to the private builder.
        /// </summary>
        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
