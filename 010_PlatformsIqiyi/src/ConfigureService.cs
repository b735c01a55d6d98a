/*
 * Builds the platform configuration. It sets a descriptor with identity and web address and with
 * danmu sending turned off, and sets version 5.1. It also registers the types used for context
 * initialization, message conversion, message handling and authentication.
 */
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;

namespace Platforms.Iqiyi
{
    class ConfigureService : IConfigureService
    {
        private Configure GetConfigure()
        {
            var config = new Configure();
            config.Descriptor = new PlatformDescriptor
            {
                Id = "Iqiyi",
                ShortName = "爱奇艺",
                FullName = "爱奇艺",
                WebUrl = "live.iqiyi.com",
                CanSendDanmum = false,
                Properties = new List<DisplayProperty>()
                {
              
                }
            };
            
            config.MainVersion = 5;
            config.SubVersion = 1;

            // These lines register types rather than instances. The initializer, convertor and
            // handler classes in this namespace form the receive path.
            config.ProtocolContextInitializer = typeof(ProtocolInitializer);
            config.ProtocolMessageConvertor = typeof(ProtocolMessageConvertor);
            config.ProtocolMessageHandler = typeof(ProtocolMessageHandler);

            config.AuthService = typeof(AuthService);

            return config;
        }

        /// <summary>
        /// This is an explicit interface implementation, so only callers holding an
        /// IConfigureService reach it, and each call builds a fresh Configure.
        /// </summary>
        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
