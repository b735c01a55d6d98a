/*
 * Builds the platform configuration returned through IConfigureService. It holds a descriptor with
 * the platform id, a flag allowing danmu to be sent, and three display properties. Two of the
 * properties belong to the room and one to each user, and their keys are taken from LongzhuDanmu's
 * static fields. It also holds version 5.1 and the protocol initializer, message convertor,
 * message handler and auth service types.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;

namespace Platforms.Longzhu
{
    class ConfigureService : IConfigureService
    {
        private Configure GetConfigure()
        {
            // A new Configure is built on every call, and the collaborators are passed as Type
            // objects rather than instances.
            return new Calabash.Platform.Protocol.ServerContract.Configure
            {
                Descriptor = new PlatformDescriptor
                {
                    Id = "Longzhu",
                    CanSendDanmum = true,
                    Properties = new List<DisplayProperty>
                    {
                        new DisplayProperty{Owner=PropertyOwner.Room, PropertyName=LongzhuDanmu.UserCount, DisplayText="在线", Type=PropertyType.String},
                        new DisplayProperty{Owner=PropertyOwner.Room, PropertyName=LongzhuDanmu.RoomSubscribeCount, DisplayText="订阅", Type=PropertyType.Number},
                        new DisplayProperty{Owner=PropertyOwner.User, PropertyName=LongzhuDanmu.FlowerCount, DisplayText="荧光棒", Type=PropertyType.Badge},
                    },
                },
                MainVersion = 5,
                SubVersion = 1,
                ProtocolContextInitializer = typeof(ProtocolInitializer),
                ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
                ProtocolMessageHandler = typeof(ProtocolMessageHandler),
                AuthService = typeof(LongzhuAuthService)
            };
        }

        Configure IConfigureService.GetConfigure()
        {
            return GetConfigure();
        }
    }
}
