/*
 * Describes this platform to the host. It returns a descriptor with id, names and danmu sending
 * enabled, version 5.1, and the types the host uses for context setup, frame conversion, frame
 * handling and auth.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.MomoClient
{
    internal class ConfigureService : IConfigureService
    {
        private Configure GetConfigure()
        {
            Configure configure = new Configure
            {
                Descriptor = new PlatformDescriptor
                {
                    Id = "MomoClient",
                    ShortName = "陌陌",
                    FullName = "陌陌开播器版",
                    CanSendDanmum = true,
                    Properties = new System.Collections.Generic.List<DisplayProperty>
                    {
                    }
                },
                MainVersion = 5,
                SubVersion = 1,

                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),

                AuthService = typeof(AuthService),
            };
            return configure;
        }
        /// <summary>
        /// The explicit interface member delegates to the private builder, so each call returns a
        /// newly built Configure.
        /// </summary>
        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
