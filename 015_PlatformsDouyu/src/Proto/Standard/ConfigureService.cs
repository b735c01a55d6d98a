/*
 * Builds the platform configuration returned through IConfigureService. It holds a descriptor with
 * the platform id, danmu sending turned off and three display properties. It also carries version
 * 5.1 and, as types rather than instances, the initializer, message convertor, message handler and
 * auth service classes below. Each call creates a new Configure object.
 */
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using System.Collections.Generic;
namespace Platforms.Douyu.Proto.Standard
{
    class ConfigureService : IConfigureService
    {
        private Configure GetConfigure()
        {
            // The FansNum and HotValue property names are the same keys that
            // ProtocolInitializer.InitializeSession writes into the RoomSession, so room values
            // stored there match these display entries.
            var configure = new Configure
            {
                Descriptor = new PlatformDescriptor
                {
                    Id = "DouyuSea",
                    CanSendDanmum = false,
                    Properties = new List<DisplayProperty>()
                      {
                            new DisplayProperty(){Type=PropertyType.Text, Owner=PropertyOwner.Room, PropertyName=DouyuDanmu.HotValue, DisplayText="热度",ValueUint=""},
                            new DisplayProperty(){Type=PropertyType.LongText, Owner=PropertyOwner.Room, PropertyName=DouyuDanmu.FansNum, DisplayText="关注",ValueUint=""},
                            new DisplayProperty(){Type=PropertyType.Number, Owner=PropertyOwner.User, PropertyName=DouyuDanmu.NobleOnlieCount, DisplayText="现场贵族",ValueUint=""}
                      },
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService = typeof(DouyuAuthService),
            };
            return configure;
        }
        Configure IConfigureService.GetConfigure()
        {
            // The explicit interface method only forwards to the private builder.
            return GetConfigure();
        }

        /// <summary>
        /// Platform currency with a rate of 1 to RMB.
        /// </summary>
        internal static readonly PlatformCurrency DouyuCurrency = new PlatformCurrency()
        {
            Name = "鱼翅",
            RMB = 1,
        };
    }
}
