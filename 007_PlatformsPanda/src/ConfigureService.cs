/*
 * Builds the platform's fixed configuration: a descriptor with its id, the flag that chat can be
 * sent, and four display properties keyed by the PandaDanmu names, plus version numbers and the
 * types for protocol setup, message conversion, message handling and login. The explicit interface
 * method only forwards to the private builder, so each call returns a newly built Configure
 * object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Platforms.Panda.DTO;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;
using System.IO.Compression;
using HtmlAgilityPack;

namespace Platforms.Panda
{
    class ConfigureService : Calabash.Platform.Protocol.ServerContract.IConfigureService
    {
        private Configure GetConfigure()
        {
            // Handlers are given as Type objects, not instances; the property names must match the
            // ones ProtocolInitializer and the query task send.
            Configure result = new Configure
            {
                Descriptor = new PlatformDescriptor()
                {
                    Id = "Panda",
                    CanSendDanmum = true,
                    Properties = new List<DisplayProperty>
                    {
                        new DisplayProperty { Owner = PropertyOwner.Anchor,  PropertyName = PandaDanmu.UserCount, DisplayText= "在线", Type = PropertyType.Number },
                        new DisplayProperty { Owner = PropertyOwner.Anchor,  PropertyName = PandaDanmu.UserSumCount, DisplayText= "累计在线", Type = PropertyType.Sum },
                        new DisplayProperty { Owner = PropertyOwner.Room,  PropertyName =  PandaDanmu.FansNum, DisplayText= "订阅",  Type = PropertyType.Textblock},
                        new DisplayProperty { Owner = PropertyOwner.Room,  PropertyName =  PandaDanmu.Height, DisplayText= "身高",  ValueUint = "mm", Type = PropertyType.UnitTextblock},
                    },
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
  
                AuthService = typeof(PandaAuthService),
            };

            return result;
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IConfigureService reference, which is
        /// why the private builder exists under the same name.
        /// </summary>
        Configure Calabash.Platform.Protocol.ServerContract.IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
