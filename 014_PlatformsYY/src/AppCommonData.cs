/*
 * Holds an app identifier, a minType/maxType pair and a raw byte payload; the pair matches the
 * header fields used elsewhere.
 */
namespace Platforms.YY {
	using System.Net.Sockets;
	
	using Calabash.YYConnector;
	
    internal class AppCommonData{
        /// <summary>
        /// All numeric fields start at zero and pack starts as an empty array, so unset data is
        /// never null.
        /// </summary>
        internal uint appId = 0;
        internal uint minType = 0;
        internal uint maxType = 0;
        internal byte[] pack = new byte[]{};
    }
}
