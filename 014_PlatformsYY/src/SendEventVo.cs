/*
 * Gift send parameters: a gift kind plus an array of gifts.
 */
namespace Platforms.YY {
	using System;
	using System.Net.Sockets;

	using Calabash.YYConnector;

	class SendEventVo{
		/// <summary>
		/// _giftType defaults to 0, which equals PAID_GIFT, so an unset kind counts as paid.
		/// </summary>
		internal uint _giftType = 0;
		internal Array _giftArray = null;
		internal static uint PAID_GIFT = 0;
		internal static uint FREE_GIFT = 1;
	}
}
