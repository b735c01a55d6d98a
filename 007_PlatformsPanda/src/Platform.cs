/*
 * Maps the platform's client codes to ClientType values. GetClient is a string extension that
 * falls back to PC for unknown codes, and the gift service walks the same keys to fetch one
 * catalog per client.
 */
using System.Collections.Generic;
using Calabash.Platform.Model;

namespace Platforms.Panda
{
    static class Platform
    {
        internal static Dictionary<string, ClientType> Dic = new Dictionary<string, ClientType>();

        internal static ClientType GetClient(this string s)
        {
            if (Dic.ContainsKey(s)) { return Dic[s]; }
            return ClientType.PC;
        }

        static Platform()
        {
            Dic.Add("pc_web", ClientType.PC);
            Dic.Add("ios", ClientType.ios);
            Dic.Add("android", ClientType.Android);
            Dic.Add("pc_lobby", ClientType.Mac);
            Dic.Add("ipad", ClientType.ios);
            Dic.Add("android_hd", ClientType.Android);
        }
    }
}
