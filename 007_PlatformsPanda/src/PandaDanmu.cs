/*
 * Shared property-name keys that link the declared display properties to the values the protocol
 * code sends.
 */
using System;
using Platforms.Panda.DTO;

namespace Platforms.Panda
{
    static class PandaDanmu
    {
        internal static String UserCount = "UserCount";
        internal static String UserSumCount = "UserSumCount";
        internal static String FansNum = "FansNum";
        internal static String Height = "Height";
    }
}
