/*
 * Describes the platform to the host. It gives the platform id "YY", version 5.1, one online-count
 * display property and the handler types it uses.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.YY
{
	sealed internal class ConfigureService : IConfigureService
	{
		/// <summary>
		/// A new Configure is built on every call, so callers can change the result without
		/// touching later ones.
		/// </summary>
		private Configure GetConfigure()
		{
			var configure =  new Configure
			{
				Descriptor = new PlatformDescriptor
				{
					Id = "YY",
					Properties = new List<DisplayProperty>
                            {
                                new DisplayProperty{Owner = PropertyOwner.Singer
                                    ,PropertyName = YYProtocolDanmuHelper.UserCount
                                    ,DisplayText="在线"
                                    ,Type=PropertyType.Info}
                            },
				},
				MainVersion = 5,
				SubVersion = 1,
				ProtocolContextInitializer = typeof (ProtocolContextInitializer),
				ProtocolMessageConvertor = typeof (ProtocolMessageConvertor),
				ProtocolMessageHandler = typeof (ProtocolMessageHandler),
				AuthService = typeof(AuthService),
			};
            return configure;
		}

		/// <summary>
		/// The explicit interface member forwards to the private builder.
		/// </summary>
		Configure IConfigureService.GetConfigure()
		{
			return GetConfigure();
		}
	}
}
