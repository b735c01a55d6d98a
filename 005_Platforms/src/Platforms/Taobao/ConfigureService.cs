/*
 * Supplies the platform configuration to the host through IConfigureService. It holds a descriptor
 * with one currency, danmu sending enabled, no display properties and version 5.1. It also names
 * the types used for protocol setup, message conversion, message handling and auth.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System.Collections.Generic;
using Platforms.Zhihu;

namespace Platforms.Taobao
{
	internal class ConfigureService : IConfigureService
	{
		/// <summary>
		/// A single shared instance serves as the descriptor's default currency and as the only
		/// entry in its list, worth 0.01 RMB per unit.
		/// </summary>
		internal static PlatformCurrency currency = new PlatformCurrency
		{
			Name = "淘金币",
			RMB = 0.01m
		};

		private Configure GetConfigure()
		{
            var def = new PlatformDescriptor
            {
				Id = "Taobao",
				FullName = "淘宝",
				CanSendDanmum = true,
				DefaultCurrency = currency,
				CurrencyList = new List<PlatformCurrency> {
					currency,
				},
				Properties = new List<DisplayProperty> {},
				Template = new DanmuDisplayTemplate(),
			};
			return new Configure
			{
				Descriptor = def,
				MainVersion = 5,
				SubVersion = 1,

				ProtocolContextInitializer = typeof(ProtocolInitializer),
				ProtocolMessageConvertor = typeof(ProtocolMessageConvertor),
				ProtocolMessageHandler = typeof(ProtocolMessageHandler),
				AuthService = typeof(AuthService),
			};
		}

		Configure IConfigureService.GetConfigure()
		{
			return GetConfigure();
		}
	}
}
